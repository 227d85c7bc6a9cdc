/*
 * A panel laid out by its own FormLayoutEngine: setConstraints passes the constraint string to the
 * engine and enables it on this panel, and getPreferredSize asks the engine.
 */
namespace com.elrevia.starteam.gui
{

using System;
using System.Windows.Forms;
using System.Drawing;

public class FormLayoutPanel : Panel, com.elrevia.starteam.gui.SizableComponent
{
  private FormLayoutEngine m_layout = null;

  public FormLayoutPanel() : base()
  {
    m_layout = new FormLayoutEngine();
  }

  public new void setConstraints(String c)
  {
    m_layout.setConstraints(c);
    m_layout.SetEnabled(this, true);
  }

  new public Size getPreferredSize()
  {
    return m_layout.getPreferredSize(this);
  }
}
}
