/*
 * Declares a public class in the controls namespace that has no members.
 */
namespace FSManager.Controls
{
    public class Class1
    {
    }
}
