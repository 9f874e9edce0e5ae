// Loaded by the JScript control from /Js/example.js.
window.exampleScriptLoaded = true;
