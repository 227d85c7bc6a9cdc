/*
 * Adapts FormLayout to the LayoutEngine base: constraints and margin pass to one FormLayout, and
 * each layout event binds it to the sending container and positions that container's children.
 * Constraints set before a layout event are only stored, and each OnLayout clears and re-parses
 * them against the container's current child names.
 */
using System.ComponentModel;

namespace com.elrevia.starteam.gui
{

using System;
using System.Windows.Forms;
using System.Drawing;

public class FormLayoutEngine : LayoutEngine
{
  /// <summary>
  /// When true, a constraint naming no existing child throws; when false, the missing name is only
  /// logged.
  /// </summary>
  public static bool CHECK_FOR_EXISTING_CONTROLS = false;

    public class FormLayoutEngineProperties : LayoutEngine.ContainerProperties
    {
        private FormLayoutEngine __enclosing;

        public FormLayoutEngineProperties(FormLayoutEngine enclosing)
            : base(enclosing)
        {
            this.__enclosing = enclosing;
        }
        public int margin = 0;
    }
  private FormLayout m_impl;

  public FormLayoutEngine() : base()
  {
    m_impl = new FormLayout();
  }

  public FormLayoutEngine(IContainer container) : base(container)
  {
    m_impl = new FormLayout();
  }

  public override int GetMargin(Control control)
  {
    return ((FormLayoutEngineProperties)GetContainerProperties(control)).margin;
  }

  /// <summary>
  /// This margin is kept in the container's properties and is not passed to the FormLayout;
  /// setMargin(int) sets the margin used for placement.
  /// </summary>
  public override void SetMargin(Control control, int value)
  {
    ((FormLayoutEngineProperties)GetContainerProperties(control)).margin = value;
    control.PerformLayout();
  }

  public override void setConstraints(String c)
  {
    m_impl.setConstraints(c);
  }

  public override void setMargin(int margin)
  {
    m_impl.setMargin(margin);
  }

  public override Size getPreferredSize(Control control)
  {
    Point p = m_impl.getPreferredSize(control);
    return new Size(p.X, p.Y);
  }

  public override void OnLayout(Object sender, LayoutEventArgs e)
  {
    Control composite = (Control)sender;
    m_impl.setControl(composite);
    m_impl.performLayout();
  }

  public override ContainerProperties CreateContainerProperties(Control control)
  {
    return new FormLayoutEngineProperties(this);
  }

  public static void layoutControl(Control control, String constraints)
  {
    FormLayoutEngine fle = new FormLayoutEngine();
    fle.setConstraints(constraints);
    fle.SetEnabled(control, true);
  }
}
}
