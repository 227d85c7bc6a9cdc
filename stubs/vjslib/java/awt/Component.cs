// Stand-in for the `vjslib` runtime's java.awt Component, Container, Panel, Window, Frame and BorderLayout, on System.Windows.Forms.
using System.Windows.Forms;

namespace java.awt
{
	public abstract class Component
	{
		internal readonly Control control;

		protected Component(Control control)
		{
			this.control = control;
		}

		public virtual void setSize(int width, int height)
		{
			control.Size = new System.Drawing.Size(width, height);
		}

		public virtual void setVisible(bool b)
		{
			control.Visible = b;
		}
	}

	public interface LayoutManager
	{
	}

	/// <summary>Places children at the edges (NORTH, SOUTH, EAST, WEST) or in the rest of the space (CENTER).</summary>
	public class BorderLayout : LayoutManager
	{
		public const string NORTH = "North";
		public const string SOUTH = "South";
		public const string EAST = "East";
		public const string WEST = "West";
		public const string CENTER = "Center";

		public BorderLayout()
		{
		}

		internal static DockStyle dockFor(object constraints)
		{
			switch (constraints as string)
			{
				case NORTH: return DockStyle.Top;
				case SOUTH: return DockStyle.Bottom;
				case EAST: return DockStyle.Right;
				case WEST: return DockStyle.Left;
				default: return DockStyle.Fill;
			}
		}
	}

	public class Container : Component
	{
		private LayoutManager layout;

		protected Container(Control control) : base(control)
		{
		}

		public virtual void setLayout(LayoutManager mgr)
		{
			layout = mgr;
		}

		public virtual Component add(Component comp)
		{
			return add(comp, BorderLayout.CENTER);
		}

		/// <summary>Adds comp; under a BorderLayout (or none) the constraint picks the edge it is docked to.</summary>
		public virtual Component add(Component comp, object constraints)
		{
			Control c = comp.control;
			if (layout == null || layout is BorderLayout)
			{
				c.Dock = BorderLayout.dockFor(constraints);
				control.Controls.Add(c);
				// The filling child goes in front so that it takes only the space the edges leave.
				if (c.Dock == DockStyle.Fill)
					c.BringToFront();
				else
					c.SendToBack();
			}
			else
				control.Controls.Add(c);
			return comp;
		}
	}

	public class Panel : Container
	{
		public Panel() : base(new System.Windows.Forms.Panel())
		{
		}

		public Panel(LayoutManager layout) : this()
		{
			setLayout(layout);
		}
	}

	public class Window : Container
	{
		protected Window(Form form) : base(form)
		{
		}

		/// <summary>Shows the window without waiting for it.</summary>
		public virtual void show()
		{
			control.Show();
		}

		public virtual void dispose()
		{
			control.Dispose();
		}
	}

	public class Frame : Window
	{
		public Frame() : this("")
		{
		}

		public Frame(string title) : base(new Form())
		{
			control.Text = title;
		}
	}
}
