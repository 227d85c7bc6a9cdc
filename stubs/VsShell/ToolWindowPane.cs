// Stands in for the shell's tool window base class (Microsoft.VisualStudio.Shell.ToolWindowPane in the shell framework library); only the members called.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>A tool window of a package: the control it shows, its caption and tab image, and the shell's frame around it.</summary>
	public class ToolWindowPane : IDisposable
	{
		private readonly IServiceProvider provider;

		public ToolWindowPane(IServiceProvider provider)
		{
			this.provider = provider;
		}

		/// <summary>The control the window shows.</summary>
		public virtual IWin32Window Window
		{
			get { return null; }
		}

		public string Caption { get; set; }

		/// <summary>The bitmap strip of the window's tab (a resource of the package) and the image in it.</summary>
		public int BitmapResourceID { get; set; }

		public int BitmapIndex { get; set; }

		/// <summary>The package that owns the window.</summary>
		public object Package { get; set; }

		/// <summary>The shell's window frame (an IVsWindowFrame); null until the shell gives the window one.</summary>
		public object Frame { get; set; }

		public virtual void OnToolWindowCreated()
		{
		}

		public virtual void OnToolBarAdded()
		{
		}

		public void Dispose()
		{
			Control control = Window as Control;
			if (control != null)
				control.Dispose();
		}
	}
}
