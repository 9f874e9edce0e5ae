// Client script embedded by the FSOprSupport_2_ForKeyboardEvents control.
