/*
 * Lets a component report its preferred size as a System.Drawing.Size.
 */
namespace com.elrevia.starteam.gui {
	using System.Drawing;
	public interface SizableComponent {
		Size getPreferredSize();
	}
}
