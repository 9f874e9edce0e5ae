// Client script embedded by the FSOprSupport_1_ForKeyboardEvents control.
