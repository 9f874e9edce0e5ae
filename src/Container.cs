/*
 * Defines three server controls that wrap markup around their child controls. Container and
 * PagePart write opening tags, call base.Render so the children render inside, and then write
 * closing tags. CurrLocation picks one of raw HTML, encoded text or child controls, depending on
 * which of its properties are set. Every property is stored in ViewState, so a value set on one
 * request is carried through postbacks, and each getter returns a default when its key is absent.
 * Several size getters append "px" when it is missing, so callers may pass either "30" or "30px".
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FSManager.Controls
{
    #region Container
    /// <summary>
    /// Wraps all child output in a div that is 785px wide, left-aligned, with 10px of left padding.
    /// The control has no properties of its own.
    /// </summary>
    [DefaultProperty("Container")]
    [ToolboxData("<{0}:Container runat=\"server\" />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class Container : Control
    {
        protected override void Render(HtmlTextWriter output)
        {
            output.WriteLine("<div style='width:785px;padding-left:10px;text-align:left;'>");
            // base.Render writes the child controls, so the order of open tag, children, close tag
            // is what puts them inside the div.
            base.Render(output);
            output.WriteLine("</div>");
        } 
    }
    #endregion

    #region CurrLocation
    /// <summary>
    /// Renders a location bar inside a div with class currLocation. A non-empty InnerHTML takes
    /// precedence over InnerText, and InnerText takes precedence over child controls.
    /// </summary>
    [DefaultProperty("CurrLocation")]
    [ToolboxData("<{0}:CurrLocation runat=\"server\" />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class CurrLocation : Control
    {
        /// <summary>
        /// Returns an empty string when unset, so Render's IsNullOrEmpty checks treat an unset
        /// value and an empty one alike.
        /// </summary>
        public string InnerText
        {
            get
            {
                object obj = ViewState["InnerText"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["InnerText"] = value;
            }
        }

        /// <summary>
        /// When non-empty, Render writes this markup as it is and ignores InnerText, Height and the
        /// child controls.
        /// </summary>
        public string InnerHTML
        {
            get
            {
                object obj = ViewState["InnerHTML"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["InnerHTML"] = value;
            }
        }

        /// <summary>
        /// Appends px when the stored text does not already end in px, ignoring case. For example
        /// "20" becomes "20px" and "20PX" is returned unchanged. When unset it returns an empty
        /// string, which Render reads as no height.
        /// </summary>
        public string Height
        {
            get
            {
                object obj = ViewState["Height"];
                if (obj == null)
                {
                    return "";
                }
                else
                {
                    if (!obj.ToString().ToLower().EndsWith("px"))
                    {
                        return obj.ToString() + "px";
                    }
                    return obj.ToString();
                }
            }
            set
            {
                ViewState["Height"] = value;
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            // First branch: only InnerHTML is written, and the child controls are not rendered.
            if (!string.IsNullOrEmpty(InnerHTML))
            {
                output.WriteLine("<div class=\"currLocation\">");
                // InnerHTML is written raw; InnerText is HTML-encoded.
                output.Write(this.InnerHTML);
                output.WriteLine("</div>");
            }
            else
            {
                // Second branch: the text is HTML-encoded and written after a fixed label prefix.
                // Child controls are not rendered here either.
                if (!string.IsNullOrEmpty(this.InnerText))
                {
                    // Without a Height the text goes in a p element. With a Height, an inner div
                    // carries that height together with fixed padding, bold weight and colour.
                    if (string.IsNullOrEmpty(Height))
                    {
                        output.WriteLine("<div class=\"currLocation\">");
                        output.WriteLine("<p>"); 
                        output.WriteLine("    当前位置："+ HttpUtility.HtmlEncode(this.InnerText));
                        output.WriteLine("</p>");
                        output.WriteLine("</div>");
                    }
                    else
                    {
                        output.WriteLine("<div class=\"currLocation\">");
                        output.WriteLine("<div style='padding:5px;padding-top:7px;height:" + Height + ";font-weight:bold;color:#174b73;'>");
                        output.WriteLine("    当前位置：" + HttpUtility.HtmlEncode(this.InnerText));
                        output.WriteLine("</div>");
                        output.WriteLine("</div>");
                    }
                }
                else
                {
                    // Neither text property is set, so the child controls render inside the div.
                    // The outer div gets an inline height only when Height is set.
                    if (string.IsNullOrEmpty(Height))
                    {
                        output.WriteLine("<div class=\"currLocation\">");
                        base.Render(output);
                        output.WriteLine("</div>");
                    }
                    else
                    {
                        output.WriteLine("<div class=\"currLocation\" style='height:" + Height + ";'>");
                        base.Render(output);
                        output.WriteLine("</div>");
                    }
                }
            }
        }
    }
    #endregion  

    #region PagePart
    /// <summary>
    /// ParseChildren(false) turns nested markup into child controls rather than property values,
    /// and PersistChildren(true) keeps them as children in the designer. Render then places them in
    /// the body cell.
    /// </summary>
    [ParseChildren(false), PersistChildren(true), DefaultProperty("ScriptFile")]
    [ToolboxData("<{0}:PagePart runat=server  />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class PagePart : WebControl
    {
        public PagePart()
        {
        }

        /// <summary>
        /// Put in front of the HeaderIcon file name by that property's getter.
        /// </summary>
        private string picPath = string.Empty;
        /// <summary>
        /// Written into the table's inline style exactly as given, with no px normalization, so
        /// both "100%" and "600px" work. Defaults to 100%.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("100%")]
        public string Width
        {
            get
            {
                object obj = ViewState["Width"];
                return obj == null ? "100%" : obj.ToString();
            }
            set
            {
                ViewState["Width"] = value;
            }
        }

        /// <summary>
        /// Works like the other px getters in this class: it returns the stored value or the
        /// default, and adds px when the text does not end in px in any case. For example "8" is
        /// returned as "8px".
        /// </summary>
        [Bindable(true), DefaultValue("5px"), Category("Appearance")]
        public string MarginTop
        {
            get
            {
                object obj = ViewState["MarginTop"];
                string s = (obj == null) ? "5px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["MarginTop"] = value;
            }
        }

        [Bindable(true), DefaultValue("5px"), Category("Appearance")]
        public string MarginBottom
        {
            get
            {
                object obj = ViewState["MarginBottom"];
                string s = (obj == null) ? "5px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["MarginBottom"] = value;
            }
        }

        /// <summary>
        /// Returns picPath followed by the stored file name, or followed by icon_1.jpg when no name
        /// is stored.
        /// </summary>
        [Bindable(true), DefaultValue("icon_1.jpg"), Category("Appearance")]
        public string HeaderIcon
        {
            get
            {
                object obj = ViewState["HeaderIcon"];
                return picPath + (obj == null ? "icon_1.jpg" : obj.ToString());
            }
            set
            {
                ViewState["HeaderIcon"] = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue("#e7f5ff")]
        public string HeaderBackgroundColor
        {
            get
            {
                object obj = ViewState["HeaderBackgroundColor"];
                return obj == null ? "#e7f5ff" : obj.ToString();
            }
            set
            {
                ViewState["HeaderBackgroundColor"] = value;
            }
        }

        /// <summary>
        /// Placed into the header cell as it is, without encoding, so it can contain markup.
        /// </summary>
        [Bindable(true), DefaultValue(""), Category("Appearance")]
        public string HeaderText
        {
            get
            {
                object obj = ViewState["HeaderText"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["HeaderText"] = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue("5px")]
        public string HeaderPaddingLeft
        {
            get
            {
                object obj = ViewState["HeaderPaddingLeft"];
                string s = (obj == null) ? "5px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;

            }
            set
            {
                ViewState["HeaderPaddingLeft"] = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue("5px")]
        public string HeaderPaddingRight
        {
            get
            {
                object obj = ViewState["HeaderPaddingRight"];
                string s = (obj == null) ? "5px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["HeaderPaddingRight"] = value;
            }
        }

        /// <summary>
        /// Defaults to 30px. A stored "40" is returned as "40px" and used as the header cell's
        /// height.
        /// </summary>
        [Bindable(true), DefaultValue("30px"), Category("Appearance")]
        public string HeaderHeight
        {
            get
            {
                object obj = ViewState["HeaderHeight"];
                string s = (obj == null) ? "30px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["HeaderHeight"] = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public string ExtendText
        {
            get
            {
                object obj = ViewState["ExtendText"];
                return obj == null ? "" : obj.ToString();
            }
            set
            {
                ViewState["ExtendText"] = value;
            }
        }

        #region body
        [Bindable(true), Category("Appearance"), DefaultValue("#ffffff")]
        public string BodyBackgroundColor
        {
            get
            {
                object obj = ViewState["BodyBackgroundColor"];
                return obj == null ? "#ffffff" : obj.ToString();
            }
            set
            {
                ViewState["BodyBackgroundColor"] = value;
            }
        }

        /// <summary>
        /// Written to the body cell's height attribute, not to a style, after the same px
        /// normalization. Defaults to 100px.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("100px")]
        public string BodyHeight
        {
            get
            {
                object obj = ViewState["BodyHeight"];
                string s = (obj == null) ? "100px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["BodyHeight"] = value;
            }
        }

        /// <summary>
        /// Written exactly as given into the body cell's align attribute. Defaults to center.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("center")]
        public string BodyHorizontalAlign
        {
            get
            {
                object obj = ViewState["BodyHorizontalAlign"];
                return obj == null ? "center" : obj.ToString();
            }
            set
            {
                ViewState["BodyHorizontalAlign"] = value;
            }
        }

        /// <summary>
        /// Written exactly as given into the body cell's valign attribute. Defaults to top.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("top")]
        public string BodyVerticalAlign
        {
            get
            {
                object obj = ViewState["BodyVerticalAlign"];
                return obj == null ? "top" : obj.ToString();
            }
            set
            {
                ViewState["BodyVerticalAlign"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0px and is applied as padding on all four sides of the body cell.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("0px")]
        public string BodyPadding
        {
            get
            {
                object obj = ViewState["BodyPadding"];
                string s = (obj == null) ? "0px" : obj.ToString();
                if (!s.ToLower().EndsWith("px"))
                {
                    s += "px";
                }
                return s;
            }
            set
            {
                ViewState["BodyPadding"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds a two-row table. The header row shows HeaderText over HeaderBackgroundColor,
        /// using the header padding-left and height. The body row holds the child controls and uses
        /// the body height, padding, alignment and colour.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            output.WriteLine("<table style=\"width:" + Width + ";\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" class=\"table-border-1px\" >");
            output.WriteLine("<tr>");
            output.WriteLine("<td style=\"background-color:" + HeaderBackgroundColor + ";font-weight:bold;padding-left:" + HeaderPaddingLeft + ";height:" + HeaderHeight + ";\">" + HeaderText + "</td>");
            output.WriteLine("</tr>");
            output.WriteLine("<tr>");
            output.WriteLine("<td class=\"td-border-1px\" height=\"" + BodyHeight + "\" style=\"padding:" + BodyPadding + ";\" valign=\"" + BodyVerticalAlign + "\" align=\"" + BodyHorizontalAlign + "\" bgcolor=\"" + BodyBackgroundColor + "\">");
            // The child controls appear inside the body cell because base.Render runs between that
            // cell's opening and closing tags.
            base.Render(output);
            output.WriteLine("</td>");
            output.WriteLine("</tr>");
            output.WriteLine("</table>");
        }
    }  
    #endregion
}
