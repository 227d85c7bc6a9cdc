/*
 * Shared form settings and a lazily loaded application icon, which is read from the assembly's
 * embedded resources.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	public class UIDefaults
	{
		/// <summary>
		/// Configures the given form as a dialog.
		/// </summary> 
		public static void configureAsDialog(Form form) {
			form.StartPosition = FormStartPosition.CenterParent;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.SizeGripStyle = SizeGripStyle.Hide;
		}

		public static Icon getDefaultTormeLinIcon() {
			// The flag is set even when no resource is found, so a null icon is cached and the
			// lookup is not repeated.
			if (!m_loadedIcon) {
				m_icon = createIcon("tormelin.ico");
			}
			m_loadedIcon = true;
			return m_icon;
		}
		
		private static Icon createIcon(string name) {
			Assembly assem = m_singleton.GetType().Assembly;
			// The resource name is resolved relative to the UIDefaults type's namespace, under
			// "images.".
			Stream stream = assem.GetManifestResourceStream(m_singleton.GetType(), "images." + name);
			if (stream == null) return null;
			Icon icon = new Icon(stream);
			return icon;
		}
			
		private UIDefaults() {
		}
		/// <summary>
		/// This instance exists only so that createIcon can reach the type and its assembly.
		/// </summary>
		private static UIDefaults m_singleton = new UIDefaults();
		private static Icon m_icon;
		private static bool m_loadedIcon;
	}
}
