namespace com.elrevia.starteam.gui.model {
	/// <summary>
	/// Allow a table to know how to increase the scope of
	/// its view 
	/// @version 1.0
	/// @since Beta 3
	///  </summary>
	public interface IScopable {
		/// <summary>
		/// Whether the view covers the full scope rather than the current folder only.
		/// </summary>
		bool isFullScope();
		void setFullScope(bool val);
	}
}
