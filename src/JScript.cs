/*
 * Writes a script tag for a file in the site's /Js/ folder, named by the Src property kept in
 * ViewState. When Src is unset or empty, nothing is written.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FSManager.Controls
{
    #region JScript
    [DefaultProperty("Src")]
    [ToolboxData("<{0}:JScript runat=server Src=\"\" />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class JScript : System.Web.UI.Control
    {
        public string Src
        {
            get
            {
                object obj = ViewState["Src"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["Src"] = value;
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            // Src goes directly after the fixed /Js/ prefix, so "menu.js" gives src="/Js/menu.js".
            // Nothing is written for an empty Src.
            if (Src != string.Empty)
            {
                output.Write("<script language=\"javascript\" src=\"/Js/" + Src + "\" type=\"text/javascript\" ></script>\n");
            }
        }
    }
    #endregion
}
