// Client script embedded by the FSOprSupport_2 control.
