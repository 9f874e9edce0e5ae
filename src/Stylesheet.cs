/*
 * Writes a link tag for a stylesheet, preferring CssFileFullPath over CssFile. Both are kept in
 * ViewState and read as an empty string when unset; when both are empty, nothing is written.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FSManager.Controls
{
    #region Stylesheet
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultProperty("CssFile")]
    [ToolboxData("<{0}:Stylesheet runat=server CssFile=\"\" />")]
    public class Stylesheet : System.Web.UI.Control
    {
        public string CssFile
        {
            get
            {
                object obj = ViewState["CssFile"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["CssFile"] = value;
            }
        }

        public string CssFileFullPath
        {
            get
            {
                object obj = ViewState["CssFileFullPath"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["CssFileFullPath"] = value;
            }
        }


        protected override void Render(HtmlTextWriter output)
        {
            // A non-empty CssFileFullPath is used and CssFile is ignored. Either value is written
            // into href exactly as given, with no folder prefix added.
            if (CssFileFullPath.Length != 0)
            {
                output.Write("<link href=\"" + CssFileFullPath + "\" type=\"text/css\" rel=\"Stylesheet\" />\n");
            }
            else   if (CssFile != string.Empty)
            {
                output.Write("<link href=\"" + CssFile + "\" type=\"text/css\" rel=\"Stylesheet\" />\n");
            }             
            
        }

     
    }
    
    #endregion
}
