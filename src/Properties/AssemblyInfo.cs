using System.Web.UI;

// Client scripts that the controls register through ClientScript.RegisterClientScriptResource.
[assembly: WebResource("Framework.navbar.js", "text/javascript")]
[assembly: WebResource("FS.FSOprSupport_1.js", "text/javascript")]
[assembly: WebResource("FS.FSOprSupport_1_ForKeyboardEvents.js", "text/javascript")]
[assembly: WebResource("FS.FSOprSupport_2.js", "text/javascript")]
[assembly: WebResource("FS.FSOprSupport_2_ForKeyboardEvents.js", "text/javascript")]
