using com.quavavio.starteam.gui.basic;

namespace com.elrevia.starteam.gui
{
	public partial class ItemEditorImpl
	{
		/// <summary>
		/// The editor for the type of the item shown, made by findEditorComponent.
		/// </summary>
		private ItemEditor m_editor;

		/// <summary>
		/// The custom-layout editor is allowed only when the key this class compares against
		/// (same, secret) matches; no key is present here, so the type editors are used.
		/// </summary>
		private bool canUseCustomEditor()
		{
			return false;
		}
	}
}
