using System.ComponentModel;

namespace com.elrevia.starteam.gui
{

using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Base of the layout engines: a component that, once enabled on a container, lays out its
/// children whenever the container raises Layout, and keeps per-container properties.
/// </summary>
public abstract class LayoutEngine : Component
{
  /// <summary>
  /// What the engine keeps for one container it serves.
  /// </summary>
  public class ContainerProperties
  {
    private LayoutEngine m_engine;

    public ContainerProperties(LayoutEngine engine)
    {
      m_engine = engine;
    }

    public LayoutEngine getEngine()
    {
      return m_engine;
    }
  }

  private Hashtable m_containers = new Hashtable();
  /// <summary>
  /// The engine enabled on each container, for the preferred size of a container that is no
  /// SizableComponent.
  /// </summary>
  private static System.Runtime.CompilerServices.ConditionalWeakTable<Control, LayoutEngine> s_engines = new System.Runtime.CompilerServices.ConditionalWeakTable<Control, LayoutEngine>();

  public LayoutEngine()
  {
  }

  public LayoutEngine(IContainer container)
  {
    if (container != null)
      container.Add(this);
  }

  public abstract int GetMargin(Control control);

  public abstract void SetMargin(Control control, int value);

  public abstract void setConstraints(String c);

  public abstract void setMargin(int margin);

  public abstract Size getPreferredSize(Control control);

  public abstract void OnLayout(Object sender, LayoutEventArgs e);

  public abstract ContainerProperties CreateContainerProperties(Control control);

  /// <summary>
  /// The properties kept for the container, made on first use.
  /// </summary>
  public ContainerProperties GetContainerProperties(Control control)
  {
    ContainerProperties props = (ContainerProperties)m_containers[control];
    if (props == null)
    {
      props = CreateContainerProperties(control);
      m_containers[control] = props;
    }
    return props;
  }

  /// <summary>
  /// The size each control had before an engine first placed it.
  /// </summary>
  private static System.Runtime.CompilerServices.ConditionalWeakTable<Control, Object> s_ownSizes = new System.Runtime.CompilerServices.ConditionalWeakTable<Control, Object>();

  /// <summary>
  /// A control's own size: the size it had before an engine first placed it, so that a size the
  /// engine gave it is never read back as what it needs.
  /// </summary>
  public static Size getOwnSize(Control control)
  {
    Object size;
    return s_ownSizes.TryGetValue(control, out size) ? (Size)size : control.Size;
  }

  public static void keepOwnSize(Control control)
  {
    Object size;
    if (!s_ownSizes.TryGetValue(control, out size))
      s_ownSizes.Add(control, control.Size);
  }

  /// <summary>
  /// The engine enabled on the container, or null.
  /// </summary>
  public static LayoutEngine getEngine(Control control)
  {
    LayoutEngine engine;
    return s_engines.TryGetValue(control, out engine) ? engine : null;
  }

  public bool GetEnabled(Control control)
  {
    return m_containers.ContainsKey(control);
  }

  /// <summary>
  /// Enabling makes this engine lay out the container's children on each Layout event, and lays
  /// them out at once; disabling stops it. A form sized from its measured children is not
  /// scaled again for its font, and opens within its screen.
  /// </summary>
  public void SetEnabled(Control control, bool enabled)
  {
    if (enabled)
    {
      if (!m_containers.ContainsKey(control))
      {
        GetContainerProperties(control);
        control.Layout += new LayoutEventHandler(OnLayout);
        s_engines.Remove(control);
        s_engines.Add(control, this);
        if (control is Form)
        {
          ((Form)control).AutoScaleMode = AutoScaleMode.None;
          ((Form)control).Shown += new EventHandler(keepOnScreen);
        }
      }
      control.PerformLayout();
    }
    else if (m_containers.ContainsKey(control))
    {
      control.Layout -= new LayoutEventHandler(OnLayout);
      m_containers.Remove(control);
      s_engines.Remove(control);
    }
  }

  private static void keepOnScreen(Object sender, EventArgs e)
  {
    Form form = (Form)sender;
    Rectangle area = Screen.FromControl(form).WorkingArea;
    Size size = new Size(Math.Min(form.Width, area.Width), Math.Min(form.Height, area.Height));
    form.MinimumSize = UIUtils.Min(form.MinimumSize, size);
    form.Bounds = new Rectangle(Math.Max(area.X, Math.Min(form.Left, area.Right - size.Width)), Math.Max(area.Y, Math.Min(form.Top, area.Bottom - size.Height)), size.Width, size.Height);
  }
}
}
