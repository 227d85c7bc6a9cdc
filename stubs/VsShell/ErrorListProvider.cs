// Stands in for the shell's error list classes (Microsoft.VisualStudio.Shell.ErrorListProvider, TaskProvider, Task, ErrorTask in the shell framework library); only the members called.
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	public enum TaskErrorCategory
	{
		Error,
	}

	/// <summary>An entry of the task list.</summary>
	public class Task
	{
		public string Text { get; set; }
	}

	/// <summary>An entry of the error list.</summary>
	public class ErrorTask : Task
	{
		public TaskErrorCategory ErrorCategory { get; set; }
	}

	/// <summary>
	/// The tasks one provider puts on the shell's error list. It registers with the shell's error list
	/// (SVsErrorList, an IVsTaskList) when first shown, and shows the list's window.
	/// </summary>
	public class ErrorListProvider : IVsTaskProvider, IDisposable
	{
		private static Guid ErrorListWindow = new Guid("{D78612C7-9962-4B83-95D9-268046DAD23A}");
		private readonly IServiceProvider provider;
		private readonly Collection<Task> tasks = new Collection<Task>();
		private IVsTaskList taskList;
		private uint cookie;

		public ErrorListProvider(IServiceProvider provider)
		{
			this.provider = provider;
		}

		public Collection<Task> Tasks
		{
			get { return tasks; }
		}

		/// <summary>Shows the error list window with this provider's tasks.</summary>
		public void Show()
		{
			if (taskList == null)
			{
				taskList = provider.GetService(typeof(SVsErrorList)) as IVsTaskList;
				if (taskList != null)
					ErrorHandler.ThrowOnFailure(taskList.RegisterTaskProvider(this, out cookie));
			}
			else
				taskList.RefreshTasks(cookie);
			IVsUIShell shell = provider.GetService(typeof(SVsUIShell)) as IVsUIShell;
			IVsWindowFrame frame;
			if (shell != null && shell.FindToolWindow((uint)__VSFINDTOOLWIN.FTW_fForceCreate, ref ErrorListWindow, out frame) >= 0 && frame != null)
				frame.Show();
		}

		/// <summary>Brings the error list to the front: it is shown.</summary>
		public void BringToFront()
		{
			Show();
		}

		public void Dispose()
		{
			if (taskList != null)
				taskList.UnregisterTaskProvider(cookie);
			taskList = null;
		}

		int IVsTaskProvider.EnumTaskItems(out IVsEnumTaskItems ppenum)
		{
			ppenum = null;
			return VSConstants.E_NOTIMPL;
		}

		int IVsTaskProvider.ImageList(out IntPtr phImageList)
		{
			phImageList = IntPtr.Zero;
			return VSConstants.E_NOTIMPL;
		}

		int IVsTaskProvider.OnTaskListFinalRelease(IVsTaskList pTaskList)
		{
			taskList = null;
			return VSConstants.S_OK;
		}

		int IVsTaskProvider.ReRegistrationKey(out string pbstrKey)
		{
			pbstrKey = null;
			return VSConstants.E_NOTIMPL;
		}

		int IVsTaskProvider.SubcategoryList(uint cbstr, string[] rgbstr, out uint pcActual)
		{
			pcActual = 0;
			return VSConstants.S_OK;
		}
	}
}
