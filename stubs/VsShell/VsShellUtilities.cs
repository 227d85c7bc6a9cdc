// Stands in for the shell's utility class (Microsoft.VisualStudio.Shell.VsShellUtilities in the shell library); only the members called.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	public static class VsShellUtilities
	{
		/// <summary>
		/// The hierarchy window of the tool window with that persistence slot (Solution Explorer's is
		/// {3AE79031-E1BC-11D0-8F78-00A0C9110057}), created if needed; null where the shell has none.
		/// </summary>
		public static IVsUIHierarchyWindow GetUIHierarchyWindow(IServiceProvider serviceProvider, Guid persistenceSlot)
		{
			IVsUIShell shell = serviceProvider.GetService(typeof(SVsUIShell)) as IVsUIShell;
			if (shell == null)
				return null;
			IVsWindowFrame frame;
			if (shell.FindToolWindow((uint)__VSFINDTOOLWIN.FTW_fForceCreate, ref persistenceSlot, out frame) < 0 || frame == null)
				return null;
			object docView;
			if (frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out docView) < 0)
				return null;
			return docView as IVsUIHierarchyWindow;
		}
	}
}
