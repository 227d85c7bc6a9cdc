/*
 * A group box whose children are placed by its own FormLayoutEngine from a constraint string.
 */
namespace com.elrevia.starteam.gui
{

using System;
using System.Windows.Forms;
using System.Drawing;


public class FormLayoutGroup : GroupBox, com.elrevia.starteam.gui.SizableComponent
{
  private FormLayoutEngine m_layout = null;

  public FormLayoutGroup() : base()
  {
    m_layout = new FormLayoutEngine();
  }

  public new void setConstraints(String c)
  {
    m_layout.setConstraints(c);
    m_layout.SetEnabled(this, true);
  }

  /// <summary>
  /// Pads the engine's extent by 4 in width and FontHeight in height, so 200x100 with FontHeight 13
  /// gives 204x113.
  /// </summary>
  public new Size getPreferredSize()
  {
    int height = FontHeight;
    Size size = m_layout.getPreferredSize(this);
    return new Size(size.Width + 4, size.Height + height);
  }
}
}
