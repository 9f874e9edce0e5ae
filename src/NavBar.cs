/*
 * Renders a navigation menu for one module, built from an XML file and cached. RenderContents
 * calls LoadXml. LoadXml maps the configured path and returns a cached list if one exists;
 * otherwise it reads the element whose name matches ModuleName and collects its Item entries as
 * Pairs (an attribute array plus an optional list of Link Triplets). Each item becomes an li wired
 * to client functions from the script registered in OnPreRender, and each item with a submenu also
 * gets a hidden div written after the list. ModuleName must be set, because its getter throws
 * otherwise.
 */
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
    [DefaultProperty("Text"), ToolboxData("<{0}:NavBar runat=server></{0}:NavBar>")]
    public class NavBar : WebControl
    {
        /// <summary>
        /// LoadXml resolves this with Server.MapPath, so a relative value is taken against the
        /// current request path. Defaults to NavBar.xml.
        /// </summary>
        [Bindable(true), DefaultValue("NavBar.xml"), Category("Appearance"), Localizable(true)]
        public string ConfigXmlPath
        {
            get
            {
                string path = (string)this.ViewState["ConfigXmlPath"];
                if (path != null)
                {
                    return path;
                }
                return "NavBar.xml";
            }
            set
            {
                this.ViewState["ConfigXmlPath"] = value;
            }
        }

        /// <summary>
        /// When unset, the value is built from Theme. With the default theme it is
        /// /App_Themes/Default/Images/NavbarPics/arrow.gif.
        /// </summary>
        [Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
        public string Icon_Arrow
        {
            get
            {
                string iconArrow = (string)this.ViewState["Icon_Arrow"];
                if (iconArrow != null)
                {
                    return iconArrow;
                }
                return ("/App_Themes/" + this.Theme + "/Images/NavbarPics/arrow.gif");
            }
            set
            {
                this.ViewState["Icon_Arrow"] = value;
            }
        }

        /// <summary>
        /// Throws when the value is unset or empty instead of returning a default. The value names
        /// the XML element to read and also prefixes every element id and client call, so two
        /// NavBars with the same value produce identical ids.
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true), Localizable(true)]
        public string ModuleName
        {
            get
            {
                string moduleName = (string)this.ViewState["ModuleName"];
                if (string.IsNullOrEmpty(moduleName))
                {
                    throw new Exception("属性ModuleName不能为空.");
                }
                return moduleName;
            }
            set
            {
                this.ViewState["ModuleName"] = value;
            }
        }

        /// <summary>
        /// Within this class only Icon_Arrow reads this property. Defaults to Default.
        /// </summary>
        [DefaultValue("Default"), Bindable(true), Localizable(true), Category("Appearance")]
        public string Theme
        {
            get
            {
                string theme = (string)this.ViewState["Theme"];
                if (theme != null)
                {
                    return theme;
                }
                return "Default";
            }
            set
            {
                this.ViewState["Theme"] = value;
            }
        }

        /// <summary>
        /// The rendered markup calls client functions such as ShowMenu and HideMenu, and this
        /// registration puts the embedded navbar script on the page.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (this.Page != null)
            {
                this.Page.ClientScript.RegisterClientScriptResource(typeof(NavBar), "Framework.navbar.js");
            }
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            // For request URLs that contain /fs/upload2/ or /fs/upload3/, the icon and item
            // location paths from the XML get a ../ prefix. The arrow icon and the submenu link
            // URLs do not. Lowercasing the URL makes the test ignore case.
            string pathPrefix = string.Empty;
            string url = HttpContext.Current.Request.Url.ToString().ToLower();
            if ((url.IndexOf("/fs/upload2/") != -1) || (url.IndexOf("/fs/upload3/") != -1))
            {
                pathPrefix = "../";
            }
            StringBuilder navBuilder = new StringBuilder();
            StringBuilder subMenuBuilder = new StringBuilder();
            navBuilder.AppendLine("<div id=\"nav\">");
            navBuilder.AppendLine("<ul>");
            // Each entry is a Pair. First is a string[] of {Title, Icon, HasSubMenu, Location},
            // and Second is either the ArrayList of submenu Triplets or null.
            ArrayList items = this.LoadXml(this.ModuleName,this.ConfigXmlPath);
            int itemCount = items.Count;
            for (int index = 0; index < itemCount; index++)
            {
                Pair item = (Pair)items[index];
                string[] attributes = (string[])item.First;
                // Numbering starts at 1, so the third item passes 3 to the client calls and gets
                // ids such as Mod_nav_table_3.
                int itemNumber = index + 1;
                string iconUrl = pathPrefix + attributes[1];
                string location = pathPrefix + attributes[3];
                // ShowMenu also receives the total item count, the li element, the upper-cased
                // HasSubMenu value and the location. Every Item must have a HasSubMenu attribute,
                // because calling ToUpper on a missing attribute's null throws.
                navBuilder.Append("<li onmouseover=\"javascript:SetNavMOverState('" + this.ModuleName + "'," + itemNumber + ");\" " +"onmouseout=\"javascript:SetNavMOutState('" + this.ModuleName + "'," +itemNumber + ");\" " +"onmousedown=\"javascript:SetNavMDownState('" + this.ModuleName + "'," + itemNumber + ");\" " +"onmouseup=\"javascript:SetNavMUpState('" + this.ModuleName + "'," + itemNumber + ");\" " +"onclick=\"javascript:ShowMenu('" + this.ModuleName + "'," +  itemCount + ",this,"+ itemNumber + ",'" +attributes[2].ToUpper() + "','" +location + "');\">");
                navBuilder.Append("<table border='0' id=\"" +
                    this.ModuleName + "_nav_table_" + itemNumber + "\" cellpadding=\"0\" cellspacing=\"0\" class=\"nav_table_normal\">");
                navBuilder.Append("<tr>");      
                navBuilder.Append("<td id=\"" +     this.ModuleName + "_nav_left_" + itemNumber + "\" class=\"nav_left_normal\"></td>");
                navBuilder.Append("<td class=\"nav_icon\" style=\"background-image:url(" + iconUrl + ");\"></td>");
                navBuilder.Append("<td class=\"nav_mid\">" + attributes[0] + "</td>");
                // Only a HasSubMenu value of true, in any case, adds the arrow cell and a submenu
                // div. Any other value skips both.
                if (attributes[2].ToUpper() == "TRUE")
                {
                    navBuilder.Append("<td class=\"nav_arrow\" style=\"background-image:url(" + this.Icon_Arrow + ");\"></td>");
                }
                navBuilder.Append("<td id=\"" +  this.ModuleName + "_nav_right_" + itemNumber +"\" class=\"nav_right_normal\"></td>");
                navBuilder.Append("</tr>");
                navBuilder.Append("</table>");
                navBuilder.Append("</li>");
                if (attributes[2].ToUpper() != "TRUE")
                {
                    continue;
                }
                ArrayList links = (ArrayList)item.Second;
                // An item marked true whose SubMenuList was never closed, or that has no
                // SubMenuList at all, gets no submenu div.
                if (links == null)
                {
                    continue;
                }
                // Builds a div id such as Mod_submenu2 for the second item. Each link's onclick
                // handler uses this id to find the div and hide it.
                string subMenuId = this.ModuleName + "_submenu" + itemNumber;
                subMenuBuilder.Append("<div id=\"" + subMenuId + "\" onmouseout=\"javascript:HideMenu(this);\" onmouseover=\"this.style.display='inline';\" class=\"subMenu\">");
                subMenuBuilder.Append("<ul style=\"list-style:none;margin:0px;padding:0px;\">");
                int linkIndex = 0;
                while (linkIndex < links.Count)
                {
                    Triplet link = (Triplet)links[linkIndex];
                    // Target is read with Convert.ToString, so a Link without a Target attribute
                    // gets an empty target. Title and Url are read with ToString, so those
                    // attributes must be present.
                    subMenuBuilder.AppendLine("<li style='white-space:nowrap;' nowrap><a href=\"" +link.Second.ToString() + "\" onclick=\"javascript:HideMenu(document.getElementById('" +
                            subMenuId + "'));\" target=\"" +
                                Convert.ToString(link.Third) +
                                "\">" +
                                link.First.ToString() +
                                "</a></li>");
                    linkIndex++;
                }
                subMenuBuilder.Append("</ul>");
                subMenuBuilder.Append("</div>");
            }
            navBuilder.AppendLine("</ul>");
            navBuilder.AppendLine("</div>");
            // All submenu divs are written after the nav div, not inside their li elements.
            output.Write(navBuilder.ToString());
            output.Write(subMenuBuilder.ToString());
        }

        /// <summary>
        /// Returns the items for the module, reading the file only when the cache has no entry.
        /// </summary>
        private ArrayList LoadXml(string moduleName, string configXmlPath)
        {
            HttpContext context = HttpContext.Current;
            string filePath = context.Server.MapPath(configXmlPath);

            ArrayList items = null;
            // The cache key joins module and resolved file, so two NavBars sharing a file but
            // naming different modules, or naming one module in different files, get separate
            // entries.
            string cacheKey = moduleName + "_" + filePath;
            // Checked before any parsing. The cached ArrayList itself is returned, so every NavBar
            // that uses the same key shares one list.
            if (context.Cache[cacheKey] != null)
            {
                return (ArrayList)context.Cache[cacheKey];
            }
            items = new ArrayList();
            Pair item = null;
            ArrayList links = null;
            string[] attributes = null;
            Triplet link = null;
            // Becomes true at the start tag whose name matches ModuleName, ignoring case. Nodes
            // before that tag are skipped, and the loop stops at the module's end tag.
            bool inModule = false;
            XmlTextReader reader = new XmlTextReader(filePath);
            // A null XmlResolver stops the reader from fetching any external DTD or entity that
            // the file refers to.
            reader.XmlResolver = null;
            try
            {
                reader.MoveToContent();
                while (reader.Read())
                {
                    // Element names are compared in upper case, so their case does not matter.
                    // Attribute names passed to GetAttribute must match exactly.
                    string name = reader.Name.ToUpper();
                    // Text and whitespace nodes have an empty Name and are skipped here.
                    if (name == string.Empty)
                    {
                        continue;
                    }
                    if (name == moduleName.ToUpper() && reader.NodeType == XmlNodeType.Element)
                    {
                        inModule = true;
                    }
                    if (!inModule)
                    {
                        continue;
                    }
                    // Starts a new Pair. Its Second stays null until a SubMenuList closes inside
                    // this item.
                    if (name == "ITEM" && reader.NodeType == XmlNodeType.Element)
                    {
                        item = new Pair();
                        attributes = new string[] { reader.GetAttribute("Title"), reader.GetAttribute("Icon"), reader.GetAttribute("HasSubMenu"), reader.GetAttribute("Location") };
                        item.First = attributes;
                    }
                    if (name == "SUBMENULIST" && reader.NodeType == XmlNodeType.Element)
                    {
                        // Each SubMenuList start tag creates a new list, and the Link elements
                        // that follow are added to it.
                        links = new ArrayList();
                    }
                    if (name == "LINK" && reader.NodeType == XmlNodeType.Element)
                    {
                        link = new Triplet();
                        link.First = reader.GetAttribute("Title");
                        link.Second = reader.GetAttribute("Url");
                        link.Third = reader.GetAttribute("Target");
                        // A Link that appears in the module before any SubMenuList is dropped,
                        // because links is still null at that point.
                        if (links != null)
                        {
                            links.Add(link);
                        }
                    }
                    if (name == "SUBMENULIST" && reader.NodeType == XmlNodeType.EndElement && links != null)
                    {
                        item.Second = links;
                    }
                    // An ITEM is added on its end element, or at once when it is a self-closing
                    // <Item/>.
                    if (name == "ITEM" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                    {
                        items.Add(item);
                    }
                    // Stopping here means modules that come later in the file are never read.
                    if ((name == moduleName.ToUpper()) && (reader.NodeType == XmlNodeType.EndElement))
                    {
                        break;
                    }
                }
            }
            finally
            {
                reader.Close();
            }
            // The file dependency removes the entry when the XML file changes, so the next render
            // reads the file again. A module that is not found gives an empty list, and that empty
            // list is cached as well.
            context.Cache.Insert(cacheKey, items, new System.Web.Caching.CacheDependency(filePath));
            return items;
        }
    }
}
