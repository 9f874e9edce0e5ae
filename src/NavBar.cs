using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace FSManager.Controls
{
    /// <summary>
    /// Renders a top navigation bar whose items and drop-down submenus come from the XML file
    /// section named by ModuleName.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:NavBar runat=server></{0}:NavBar>")]
    public class NavBar : WebControl
    {
        [Bindable(true), DefaultValue("NavBar.xml"), Category("Appearance"), Localizable(true)]
        public string ConfigXmlPath
        {
            get
            {
                // A value never set falls back to NavBar.xml, resolved against the current request
                // path by MapPath.
                string text1 = (string)this.ViewState["ConfigXmlPath"];
                if (text1 != null)
                {
                    return text1;
                }
                return "NavBar.xml";
            }
            set
            {
                this.ViewState["ConfigXmlPath"] = value;
            }
        }

        [Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
        public string Icon_Arrow
        {
            get
            {
                string text1 = (string)this.ViewState["Icon_Arrow"];
                if (text1 != null)
                {
                    return text1;
                }
                // The default arrow image is built from Theme, so changing Theme moves it unless
                // Icon_Arrow is set explicitly.
                return ("/App_Themes/" + this.Theme + "/Images/NavbarPics/arrow.gif");
            }
            set
            {
                this.ViewState["Icon_Arrow"] = value;
            }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Localizable(true)]
        public string ModuleName
        {
            get
            {
                string text1 = (string)this.ViewState["ModuleName"];
                // Reading this throws when unset or empty, so every NavBar must set ModuleName
                // before it renders.
                if (string.IsNullOrEmpty(text1))
                {
                    throw new Exception("属性ModuleName不能为空.");
                }
                return text1;
            }
            set
            {
                this.ViewState["ModuleName"] = value;
            }
        }

        [DefaultValue("Default"), Bindable(true), Localizable(true), Category("Appearance")]
        public string Theme
        {
            get
            {
                string text1 = (string)this.ViewState["Theme"];
                if (text1 != null)
                {
                    return text1;
                }
                return "Default";
            }
            set
            {
                this.ViewState["Theme"] = value;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (this.Page != null)
            {
                // Registers the embedded navbar.js that defines SetNavM*State, ShowMenu and
                // HideMenu, which the rendered markup calls.
                this.Page.ClientScript.RegisterClientScriptResource(typeof(NavBar), "Framework.navbar.js");
            }
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            string text1 = string.Empty;
            string text2 = HttpContext.Current.Request.Url.ToString().ToLower();
            // Pages under /fs/upload2/ or /fs/upload3/ sit one folder deeper, so icon and location
            // paths get a "../" prefix; submenu Url values are not prefixed.
            if ((text2.IndexOf("/fs/upload2/") != -1) || (text2.IndexOf("/fs/upload3/") != -1))
            {
                text1 = "../";
            }
            StringBuilder builder1 = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();
            builder1.AppendLine("<div id=\"nav\">");
            builder1.AppendLine("<ul>");
            // Each entry is a Pair whose First is {Title, Icon, HasSubMenu, Location} and whose
            // Second is the submenu list or null.
            ArrayList list1 = this.LoadXml(this.ModuleName,this.ConfigXmlPath);
            int num2 = list1.Count;
            for (int num1 = 0; num1 < num2; num1++)
            {
                Pair pair1 = (Pair)list1[num1];
                string[] textArray1 = (string[])pair1.First;
                // Element ids and script arguments are 1-based, so the third item yields ids like
                // "Mod_nav_table_3".
                int num3 = num1 + 1;
                string text3 = text1 + textArray1[1];
                string text4 = text1 + textArray1[3];
                StringBuilder builder4 = builder1;
                // ShowMenu receives the total item count along with this item's index; the script
                // side presumably uses it to reach the sibling submenus.
                builder4.Append("<li onmouseover=\"javascript:SetNavMOverState('" + this.ModuleName + "'," + num3 + ");\" " +"onmouseout=\"javascript:SetNavMOutState('" + this.ModuleName + "'," +num3 + ");\" " +"onmousedown=\"javascript:SetNavMDownState('" + this.ModuleName + "'," + num3 + ");\" " +"onmouseup=\"javascript:SetNavMUpState('" + this.ModuleName + "'," + num3 + ");\" " +"onclick=\"javascript:ShowMenu('" + this.ModuleName + "'," +  num2 + ",this,"+ num3 + ",'" +textArray1[2].ToUpper() + "','" +text4 + "');\">");
                StringBuilder builder5 = builder1;
                builder5.Append("<table border='0' id=\"" +
                    this.ModuleName + "_nav_table_" + num3 + "\" cellpadding=\"0\" cellspacing=\"0\" class=\"nav_table_normal\">");
                builder1.Append("<tr>");      
                StringBuilder builder6 = builder1;
                builder6.Append("<td id=\"" +     this.ModuleName + "_nav_left_" + num3 + "\" class=\"nav_left_normal\"></td>");
                builder1.Append("<td class=\"nav_icon\" style=\"background-image:url(" + text3 + ");\"></td>");
                builder1.Append("<td class=\"nav_mid\">" + textArray1[0] + "</td>");
                // HasSubMenu is compared case-insensitively against "TRUE"; a missing attribute
                // throws on ToUpper.
                if (textArray1[2].ToUpper() == "TRUE")
                {
                    builder1.Append("<td class=\"nav_arrow\" style=\"background-image:url(" + this.Icon_Arrow + ");\"></td>");
                }
                StringBuilder builder7 = builder1;
                builder7.Append("<td id=\"" +  this.ModuleName + "_nav_right_" + num3 +"\" class=\"nav_right_normal\"></td>");
                builder1.Append("</tr>");
                builder1.Append("</table>");
                builder1.Append("</li>");
                // Items without a submenu, or whose SUBMENULIST never closed with content, emit no
                // drop-down div.
                if (textArray1[2].ToUpper() != "TRUE")
                {
                    continue;
                }
                ArrayList list2 = (ArrayList)pair1.Second;
                if (list2 == null)
                {
                    continue;
                }
                // The id "<ModuleName>_submenu<n>" must line up with what ShowMenu looks up for
                // item n.
                string text5 = this.ModuleName + "_submenu" + num3;
                builder2.Append("<div id=\"" + text5 + "\" onmouseout=\"javascript:HideMenu(this);\" onmouseover=\"this.style.display='inline';\" class=\"subMenu\">");
                builder2.Append("<ul style=\"list-style:none;margin:0px;padding:0px;\">");
                int num4 = 0;
                while (num4 < list2.Count)
                {
                    Triplet triplet1 = (Triplet)list2[num4];
                    StringBuilder builder3 = builder2;
                    builder3.AppendLine("<li style='white-space:nowrap;' nowrap><a href=\"" +triplet1.Second.ToString() + "\" onclick=\"javascript:HideMenu(document.getElementById('" +
                            text5 + "'));\" target=\"" +
                                Convert.ToString(triplet1.Third) +
                                "\">" +
                                triplet1.First.ToString() +
                                "</a></li>");
                    int num5 = num4;
                    num4 = num5 + 1;
                }
                builder2.Append("</ul>");
                builder2.Append("</div>");
            }
            builder1.AppendLine("</ul>");
            builder1.AppendLine("</div>");
            output.Write(builder1.ToString());
            // Submenu divs are written after the nav list closes, as siblings rather than nested
            // inside the items.
            output.Write(builder2.ToString());
        }

        /// <summary>
        /// Reads the items under the element named moduleName and caches the result per module and
        /// path until the XML file changes.
        /// </summary>
        private ArrayList LoadXml(string moduleName, string configXmlPath)
        {
            HttpContext current1 = HttpContext.Current;
            string text1 = HttpContext.Current.Server.MapPath(configXmlPath);

            ArrayList list1 = null;
            // The cache key joins module and resolved file, so two NavBars sharing a file but
            // naming different modules, or naming one module in different files, get separate
            // entries.
            string text2 = moduleName + "_" + text1;
            if (current1.Cache[text2] != null)
            {
                return (ArrayList)current1.Cache[text2];
            }
            list1 = new ArrayList();
            Pair pair1 = null;
            ArrayList list2 = null;
            string[] textArray1 = null;
            Triplet triplet1 = null;
            bool flag1 = false;
            XmlTextReader reader1 = new XmlTextReader(text1);
            // A null resolver keeps the reader from fetching external DTDs or entities.
            reader1.XmlResolver = null;
            try
            {
                reader1.MoveToContent();
                while (reader1.Read())
                {
                    string text3 = reader1.Name.ToUpper();
                    if (text3 == string.Empty)
                    {
                        continue;
                    }
                    // Element names are matched case-insensitively; parsing starts only once the
                    // module element has been seen.
                    if (text3 == moduleName.ToUpper() && reader1.NodeType == XmlNodeType.Element)
                    {
                        flag1 = true;
                    }
                    if (!flag1)
                    {
                        continue;
                    }
                    if (text3 == "ITEM" && reader1.NodeType == XmlNodeType.Element)
                    {
                        pair1 = new Pair();
                        // Attribute names are case-sensitive; an absent one comes back null.
                        textArray1 = new string[] { reader1.GetAttribute("Title"), reader1.GetAttribute("Icon"), reader1.GetAttribute("HasSubMenu"), reader1.GetAttribute("Location") };
                        pair1.First = textArray1;
                    }
                    if (text3 == "SUBMENULIST" && reader1.NodeType == XmlNodeType.Element)
                    {
                        list2 = new ArrayList();
                    }
                    if (text3 == "LINK" && reader1.NodeType == XmlNodeType.Element)
                    {
                        triplet1 = new Triplet();
                        triplet1.First = reader1.GetAttribute("Title");
                        triplet1.Second = reader1.GetAttribute("Url");
                        triplet1.Third = reader1.GetAttribute("Target");
                        // LINK elements appearing before any SUBMENULIST in the module are dropped.
                        if (list2 != null)
                        {
                            list2.Add(triplet1);
                        }
                    }
                    if (text3 == "SUBMENULIST" && reader1.NodeType == XmlNodeType.EndElement && list2 != null)
                    {
                        pair1.Second = list2;
                    }
                    // An ITEM is added on its end element, or at once when it is a self-closing
                    // <Item/>.
                    if (text3 == "ITEM" && (reader1.NodeType == XmlNodeType.EndElement || reader1.IsEmptyElement))
                    {
                        list1.Add(pair1);
                    }
                    // Stops at the module's closing tag so later modules in the same file are ignored.
                    if ((text3 == moduleName.ToUpper()) && (reader1.NodeType == XmlNodeType.EndElement))
                    {
                        break;
                    }
                }
            }
            finally
            {
                reader1.Close();
            }
            // The dependency evicts the entry when the file changes. The cached list is shared, so
            // callers must not modify it.
            current1.Cache.Insert(text2, list1, new System.Web.Caching.CacheDependency(text1));
            return list1;
        }
    }
}
