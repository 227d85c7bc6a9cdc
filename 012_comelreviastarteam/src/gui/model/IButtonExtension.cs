namespace com.elrevia.starteam.gui.model {
	public interface IButtonExtension {
		/// <summary>
		/// Return an object which has its own representation (String, for example)
		/// as well as a secondary menu.  The String representation specifies the text
		/// that will be displayed on the main button, and the secondary menu is a popup menu
		/// that allows a user to select from the secondary extension. 
		/// </summary>
		object getButtonExtension();
	}
}
