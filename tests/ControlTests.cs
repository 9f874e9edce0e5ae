/*
 * Checks the HTML that each FSManager page control writes when rendered to a string through
 * RenderControl, with no page involved. The Render and WithChild helpers are shared by every test:
 * WithChild adds a bold literal so a test can see whether a control writes out its children. Each
 * test builds its own control, so no state carries over between tests. Two type converters are
 * also checked for the standard value lists they offer.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web.UI;
using FSManager.Controls;
using Xunit;

namespace FSManager.Controls.Tests
{
    /// <summary>
    /// Renders each control that needs no page through RenderControl, as a page would.
    /// </summary>
    public class ControlTests
    {
        private static string Render(Control control)
        {
            StringWriter writer = new StringWriter();
            // The HtmlTextWriter wraps the StringWriter, so everything the control writes ends up
            // in the string returned below.
            control.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        private static T WithChild<T>(T control) where T : Control
        {
            // This fixed marker lets tests search for "child" to tell whether children were
            // rendered.
            control.Controls.Add(new LiteralControl("<b>child</b>"));
            return control;
        }

        [Fact]
        public void ContainerWrapsItsChildren()
        {
            string html = Render(WithChild(new Container()));
            Assert.StartsWith("<div style='width:785px;padding-left:10px;text-align:left;'>", html);
            Assert.Contains("<b>child</b>", html);
            // The expected suffix uses Environment.NewLine, so it follows the platform's line
            // ending.
            Assert.EndsWith("</div>" + System.Environment.NewLine, html);
        }

        [Fact]
        public void CurrLocationPrefersInnerHtmlThenInnerTextThenChildren()
        {
            CurrLocation location = WithChild(new CurrLocation());
            location.InnerHTML = "<i>raw</i>";
            location.InnerText = "Home";
            string html = Render(location);
            Assert.Contains("<i>raw</i>", html);
            Assert.DoesNotContain("Home", html);
            Assert.DoesNotContain("child", html);

            // With InnerHTML cleared, InnerText is used instead, prefixed with 当前位置：, and the
            // children are still skipped; a Height of "20" becomes height:20px.
            location.InnerHTML = "";
            location.Height = "20";
            html = Render(location);
            Assert.Contains("height:20px;", html);
            Assert.Contains("当前位置：Home", html);
            Assert.DoesNotContain("child", html);

            // InnerText is HTML-encoded: & becomes &amp; and the angle brackets become &lt; and
            // &gt;.
            location.InnerText = "A & <B>";
            Assert.Contains("当前位置：A &amp; &lt;B&gt;", Render(location));

            // With both inner properties empty, the children render inside the currLocation div,
            // which keeps the height style.
            location.InnerText = "";
            html = Render(location);
            Assert.Contains("<div class=\"currLocation\" style='height:20px;'>", html);
            Assert.Contains("<b>child</b>", html);
        }

        [Fact]
        public void PagePartPutsHeaderTextAndChildrenInTheirCells()
        {
            PagePart part = WithChild(new PagePart());
            part.HeaderText = "Title";
            string html = Render(part);
            int header = html.IndexOf(">Title</td>");
            int body = html.IndexOf("<td class=\"td-border-1px\"");
            int child = html.IndexOf("<b>child</b>");
            // html is passed as the message, so a failed order check shows the full markup.
            Assert.True(header > 0 && body > header && child > body, html);
        }

        [Fact]
        public void JScriptLinksAScriptUnderJsOnlyWhenSrcIsSet()
        {
            JScript script = new JScript();
            // Without Src the control writes nothing at all.
            Assert.Equal("", Render(script));
            script.Src = "a.js";
            // The Src value is placed under /Js/, so "a.js" becomes "/Js/a.js".
            Assert.Contains("src=\"/Js/a.js\"", Render(script));
        }

        [Fact]
        public void StylesheetPrefersCssFileFullPath()
        {
            Stylesheet stylesheet = new Stylesheet();
            Assert.Equal("", Render(stylesheet));
            stylesheet.CssFile = "a.css";
            // When both are set, only CssFileFullPath reaches the href.
            stylesheet.CssFileFullPath = "/css/b.css";
            string html = Render(stylesheet);
            Assert.Contains("href=\"/css/b.css\"", html);
            Assert.DoesNotContain("a.css", html);
        }

        [Fact]
        public void SpliterIsFivePixelsHighByDefaultAndEmptyWithoutHeight()
        {
            Spliter spliter = new Spliter();
            Assert.Contains("height=\"5\"", Render(spliter));
            // An empty Height makes the control write nothing.
            spliter.Height = "";
            Assert.Equal("", Render(spliter));
        }

        [Fact]
        public void ConvertersOfferNonExclusiveStandardValues()
        {
            AssertNonExclusiveStandardValues(new BorderStyleControlsConverter(), "Solid", "Dotted", "Dashed");
            AssertNonExclusiveStandardValues(new StyleControlsConverter(), "样式1", "样式2");
        }

        private static void AssertNonExclusiveStandardValues(TypeConverter converter, params string[] values)
        {
            Assert.True(converter.GetStandardValuesSupported(null));
            // Non-exclusive means the listed values are suggestions, and other strings are still
            // accepted.
            Assert.False(converter.GetStandardValuesExclusive(null));
            // Assert.Equal compares the two sequences element by element, so the order of the
            // values matters.
            Assert.Equal(values, converter.GetStandardValues(null).Cast<string>());
        }
    }
}
