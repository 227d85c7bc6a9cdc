namespace com.elrevia.starteam.gui.model {
	/// <summary>
	/// Denotes a class that can validate user input.
	///  </summary>
	public interface InputValidator {
		/// <summary>
		/// True when the entered input may be accepted.
		/// </summary>
		bool isValidInput();
	}
}
