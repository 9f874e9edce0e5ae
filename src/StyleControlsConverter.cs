/*
 * Two string converters that give a property grid a drop-down of suggested values. A property uses
 * one of them through a TypeConverter attribute. Both report standard values as supported but not
 * exclusive, so the list is offered while any other typed string is still accepted.
 */
using System.Collections;
using System.ComponentModel;

namespace FSManager.Controls
{
    #region 页面样式编辑器
    public class BorderStyleControlsConverter : StringConverter
    {
        public BorderStyleControlsConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Builds a new list of three border style names each time it is called.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            values.Add("Solid");
            values.Add("Dotted");
            values.Add("Dashed");
            return new TypeConverter.StandardValuesCollection(values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
    
    public class StyleControlsConverter : StringConverter
    {
        public StyleControlsConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a new list with two fixed entries each time it is called.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            values.Add("样式1");
            values.Add("样式2");
            return new TypeConverter.StandardValuesCollection(values);
        }

        /// <summary>
        /// Returning false lets the designer accept strings that are not in the list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    } 
    #endregion
}
