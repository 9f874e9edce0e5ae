/*
 * Declares four web controls whose only work is to register an embedded client script with the
 * page during pre-render. Each one passes its own type and its own resource name to
 * RegisterClientScriptResource. The ClientScriptManager then emits a script reference for that
 * resource, and it ignores a repeated registration of the same resource, so placing one control
 * twice on a page still emits the script once.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace FSManager.Controls
{
    #region FSOprSupport_1
    [ToolboxData("<{0}:FSOprSupport_1 runat=server></{0}:FSOprSupport_1>")]
    public class FSOprSupport_1 : WebControl
    {
        /// <summary>
        /// Page is null when the control is not on a page, and then registration is skipped.
        /// base.OnPreRender still runs either way, so PreRender handlers still fire.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            if (base.Page != null)
            {
                base.Page.ClientScript.RegisterClientScriptResource(typeof(FSOprSupport_1), "FS.FSOprSupport_1.js");
            }
            base.OnPreRender(e);
        }
    }
    #endregion

    #region FSOprSupport_1_ForKeyboardEvents
    [ToolboxData("<{0}:FSOprSupport_1_ForKeyboardEvents runat=server></{0}:FSOprSupport_1_ForKeyboardEvents>")]
    public class FSOprSupport_1_ForKeyboardEvents : WebControl
    {
        /// <summary>
        /// Same pattern as above, with a different resource name.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            if (base.Page != null)
            {
                base.Page.ClientScript.RegisterClientScriptResource(typeof(FSOprSupport_1_ForKeyboardEvents), "FS.FSOprSupport_1_ForKeyboardEvents.js");
            }
            base.OnPreRender(e);
        }
    }
    #endregion

    #region FSOprSupport_2
    [ToolboxData("<{0}:FSOprSupport_2 runat=server></{0}:FSOprSupport_2>")]
    public class FSOprSupport_2 : WebControl
    {
        protected override void OnPreRender(System.EventArgs e)
        {
            if (base.Page != null)
            {
                base.Page.ClientScript.RegisterClientScriptResource(typeof(FSOprSupport_2), "FS.FSOprSupport_2.js");
            }
            base.OnPreRender(e);
        }
    }
    #endregion

    #region FSOprSupport_2_ForKeyboardEvents
    [ToolboxData("<{0}:FSOprSupport_2_ForKeyboardEvents runat=server></{0}:FSOprSupport_2_ForKeyboardEvents>")]
    public class FSOprSupport_2_ForKeyboardEvents : WebControl
    {
        protected override void OnPreRender(System.EventArgs e)
        {
            if (base.Page != null)
            {
                base.Page.ClientScript.RegisterClientScriptResource(typeof(FSOprSupport_2_ForKeyboardEvents), "FS.FSOprSupport_2_ForKeyboardEvents.js");
            }
            base.OnPreRender(e);
        }
    }
    #endregion
}
