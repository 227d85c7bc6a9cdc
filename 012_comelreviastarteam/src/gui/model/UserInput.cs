namespace com.elrevia.starteam.gui.model
{
	using System;

	/// <summary> Utility class for user input.
	/// 
	/// </summary>
	public class UserInput
	{

		/// <summary> Give the user a chance to cancel the operation.
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler.
		/// </param>
		/// <param name="">msg
		/// the message to show the user.
		/// </param>
		/// <returns> if the user non-cancelled.
		/// </returns>
		public static bool okCancelWarn(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			// OK is the default button (index 0); any other choice, including Cancel, gives false.
			// Unlike its siblings there is no null check on h.
			return ErrorHandlerOption.OK == h.handleMessage(null, msg, new ErrorHandlerOption[]{ErrorHandlerOption.OK,
                ErrorHandlerOption.CANCEL}, 0, 1, ErrorHandler.WARNING);
		}

		/// <summary> Give the user a chance to cancel the dialog.
		/// 
		/// </summary>
        /// <param name="h">
		/// the error handler.
		/// </param>
		/// <param name="msg">
		/// the message to show the user.
		/// </param>
		/// <returns> the option selected.
		/// </returns>
		public static ErrorHandlerOption yesNoCancelWarn(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			// Shown as a warning, with Yes as the default button.
			return UserInput.yesNoCancel(h, msg, 0);
		}

		/// <summary> Give the user a chance to cancel the dialog.
		/// 
		/// </summary>
        /// <param name="h">
		/// the error handler.
		/// </param>
        /// <param name="msg">
		/// the message to show the user.
		/// </param>
        /// <param name="messageType">
		/// Info, error, etc
		/// </param>
		/// <returns> the option selected.
		/// </returns>
		public static ErrorHandlerOption yesNoCancel(ErrorHandler h, String msg, int messageType)
		{
			// A missing handler counts as Cancel, so callers abort rather than proceed.
			if (h == null)
				return ErrorHandlerOption.CANCEL;

            // Yes is the default button and Cancel (index 2) is the choice on escape; messageType
            // picks the prompt style.
            return h.handleMessage(null, msg, new ErrorHandlerOption[] {ErrorHandlerOption.YES, ErrorHandlerOption.NO, ErrorHandlerOption.CANCEL},
				0, 2, messageType);
		}

		/// <summary> Give the user the chance to say Yes or No.
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler.
		/// </param>
		/// <param name="">msg
		/// the message to show the user.
		/// </param>
		/// <returns> true if the user pressed YES, else false.
		/// </returns>
		public static bool yesNoWarn(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			return yesNoWarn(h, msg, null);
		}

		/// <summary> Show a warning, and ask them if they want to continue.</summary>
		public static bool yesNoWarn(ErrorHandler h, System.String msg, System.String title)
		{
			// With no handler the answer is No.
			if (h == null)
				return false;

			// Default is Yes; No (index 1) is the escape choice; message type 0 makes it a
			// warning.
			return ErrorHandlerOption.YES.Equals(h.handleMessage(title, msg, new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO }, 0, 1, ErrorHandler.WARNING));
		}

		/// <summary> Display an error dialog from a java exception.
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler.
		/// </param>
		/// <param name="">t
		/// the error that has occurred.
		/// </param>
		public static void  showError(com.elrevia.starteam.gui.model.ErrorHandler h, java.lang.Throwable t)
		{
			// Errors are dropped silently when no handler is given.
			if (h != null)
			{
                // Message type 1 makes this an error prompt.
                h.handleError(null, null, t, null, new ErrorHandlerOption[] {ErrorHandlerOption.OK}, 0, 0, ErrorHandler.ERROR);
			}
		}

		/// <summary> Report a message back to the user
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler
		/// </param>
		/// <param name="">msg
		/// a message to show the user
		/// </param>
		public static void  showError(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			if (h != null)
			{
				h.handleMessage(null, msg, new ErrorHandlerOption[] {ErrorHandlerOption.OK}, 0, 0, ErrorHandler.ERROR);
			}
		}

		/// <summary> Alert the user about a problem.
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler
		/// </param>
		/// <param name="">msg
		/// a message to show the user
		/// </param>
		public static void  showWarning(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			if (h != null)
			{
				// Type 0 is a warning.
				h.handleMessage(null, msg, new ErrorHandlerOption[] {ErrorHandlerOption.OK}, 0, 0, ErrorHandler.WARNING);
			}
		}

		/// <summary> Show the user some information.
		/// 
		/// </summary>
		/// <param name="">h
		/// the error handler.
		/// </param>
		/// <param name="">msg
		/// the informative message to show the user.
		/// </param>
		public static void  showInformation(com.elrevia.starteam.gui.model.ErrorHandler h, System.String msg)
		{
			if (h != null)
			{
				// Type 2 is an information prompt.
				h.handleMessage(null, msg, new ErrorHandlerOption[] {ErrorHandlerOption.OK}, 0, 0, ErrorHandler.INFORMATION);
			}
		}

		/// <summary>
		/// Reports one error in a series. Returns true to go on and false to stop, which is also
		/// the result when there is no handler.
		/// </summary>
		public static bool continueError(ErrorHandler h, java.lang.Throwable err, bool isLast)
		{
			if (h != null)
			{
				// After the last error there is nothing left to skip, so only OK is offered and
				// the result is always true.
				if (isLast == true)
				{
					showError(h, err);
					return true;
				}
				else
				{
					// OK continues and Cancel (index 1) stops.
					ErrorHandlerOption selOpt = h.handleError(null, null, err, null, new ErrorHandlerOption[] {ErrorHandlerOption.OK, 
                                                  ErrorHandlerOption.CANCEL}, 0, 1, ErrorHandler.ERROR);
					return ErrorHandlerOption.OK.Equals(selOpt);
				}
			}
			return false;
		}
	}
}
