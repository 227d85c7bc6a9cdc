/*
 * Holds, as shared constants, the names under which warning, error and info messages are looked
 * up; because Res inherits this class, the constants can also be reached through Res.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.elrevia.starteam.gui.util{
using com.elrevia.starteam.util;
using com.quavavio.starteam;
using com.quavavio.util;

public class ResIDs
{

	/// <summary>
	/// Each value is a resource key, not the message text.
	/// </summary>
	public static readonly String CALL_INTERRUPTED_WARNING_MSG = "callInterruptedWarningMsg";
	public static readonly String CAN_NOT_EXECUTE_EDITOR_ERROR_MSG = "cantExecuteEditorErrorMsg";
    public static readonly String CANNOT_EXECUTE_CMD_ERROR_MSG = "cantExecuteCmdErrorMsg";
	public static readonly String ERROR_EXECUTING_CMD_ERROR_MSG = "errorExecutingCmdErrorMsg";
	public static readonly String LAUNCH_PATH_EMPTY_ERROR_MSG = "launchPathIsEmptyErrorMsg";
	public static readonly String LAUNCH_PATH_REQUIRED_INFO_MSG = "launchPathRequiredInfoMsg";
	public static readonly String SPECIFIED_FILE_CANNOT_BE_OPENED_ERROR_MSG = "specifiedFileCannotBeOpenedErrorMsg";
}
}
