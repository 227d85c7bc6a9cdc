namespace com.elrevia.starteam.gui.model {
	/// <summary>
	/// Allows an interested party to customize the way errors are handled etc 
	/// </summary>
	public interface ErrorHandler {
		/// <summary>
		/// a java.awt.MessageBox displaying a warning
		/// </summary>
		const int WARNING = 0;
		/// <summary>
		/// a java.awt.MessageBox displaying an error
		/// </summary>
		const int ERROR = 1;
		/// <summary>
		/// a java.awt.MessageBox displaying information
		/// </summary>
		const int INFORMATION = 2;
		/// <summary>
		/// a java.awt.MessageBox displaying a question
		/// </summary>
		const int QUESTION = 3;
		/// <summary>
		/// just text, do not display an icon.
		/// </summary>
		const int PLAIN = 4;
		/// <summary>
		/// An option index meaning none: the message offers no choice and only stops the action.
		/// </summary>
		const int HALT = -1;
		/// <summary>
		/// The messageType must be one of the constants above. Both index arguments refer to
		/// positions in options, and the option that was chosen is returned.
		/// </summary>
		ErrorHandlerOption handleError(string title, string message, java.lang.Throwable error, object source, ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int messageType);

		/// <summary>
		/// Return the number of errors that have been counted by this error
		/// handler since counting was enabled
		/// </summary>
		int getAccumulatedErrorCount();

		/// <summary>
		/// Display a dialog message of some type. This wraps java.swing.JOptionPane,
		/// and returns as an Error Handler Option object the option that was selected
		/// by the user.
		/// @since Beta 3, 3.0.1; Release 3.0/4.0
		/// </summary>
		ErrorHandlerOption handleMessage(string title, object message, ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int messageType);
	}
}
