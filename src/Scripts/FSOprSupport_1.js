// Client script embedded by the FSOprSupport_1 control.
