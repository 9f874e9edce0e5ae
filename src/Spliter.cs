/*
 * Writes an empty single-cell table whose height attribute is the Height property, which makes a
 * vertical gap. Height is kept in ViewState and defaults to "5".
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FSManager.Controls
{
    #region Spliter
    [DefaultProperty("Spliter")]
    [ToolboxData("<{0}:Spliter runat=server Height=\"5\" />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class Spliter : Control
    {
        public string Height
        {
            get
            {
                object obj = ViewState["Height"];
                return obj == null ? "5" : obj.ToString();
            }
            set
            {
                ViewState["Height"] = value;
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            // Height is written without a px suffix, so "5" becomes height="5". Setting it to an
            // empty string writes nothing.
            if (!string.IsNullOrEmpty(Height))
            {
                output.WriteLine("<table cellpadding=\"0\" cellspacing=\"0\" height=\"" + Height + "\"><tr><td></td></tr></table>");
            }
        }
    } 
    #endregion
}
