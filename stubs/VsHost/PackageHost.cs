// Part of the `EnvDTE` host's stand-in (VsHost): the shell's part in loading a package. It sites the
// package with the shell's services (those of the solution's host, and the output window with its panes,
// the error list, the editor registry and the toolbox), which starts it, asks it to stock the toolbox, and
// tells what the package registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHost
{
	/// <summary>The services a package is sited with: the shell's own, then those of the solution's host.</summary>
	[ComVisible(true)]
	public class HostPackageSite : IServiceProvider, Microsoft.VisualStudio.OLE.Interop.IServiceProvider
	{
		public readonly HostDte Dte;
		public readonly HostOutputWindow OutputWindow = new HostOutputWindow();
		public readonly HostTaskList ErrorList = new HostTaskList();
		public readonly HostEditorRegistry Editors = new HostEditorRegistry();
		public readonly HostToolbox Toolbox = new HostToolbox();
		/// <summary>The tool windows shown (the output window, the error list), by their GUID.</summary>
		public readonly HostToolFrame OutputFrame = new HostToolFrame("Output");
		public readonly HostToolFrame ErrorListFrame = new HostToolFrame("Error List");

		public HostPackageSite(HostDte dte)
		{
			Dte = dte;
			dte.Shell.ToolFrames[new Guid("{34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}")] = OutputFrame;
			dte.Shell.ToolFrames[new Guid("{D78612C7-9962-4B83-95D9-268046DAD23A}")] = ErrorListFrame;
		}

		public object GetService(Type serviceType)
		{
			Guid guid = serviceType.GUID;
			if (guid == typeof(_DTE).GUID || guid == typeof(DTE).GUID)
				return Dte;
			if (guid == typeof(IVsSolution).GUID)
				return Dte.HostSolution;
			if (guid == typeof(SVsOutputWindow).GUID)
				return OutputWindow;
			if (guid == typeof(SVsErrorList).GUID)
				return ErrorList;
			if (guid == typeof(SVsRegisterEditors).GUID)
				return Editors;
			if (serviceType == typeof(IToolboxService))
				return Toolbox;
			return Dte.GetService(serviceType);
		}

		/// <summary>
		/// Always E_NOINTERFACE, even for the services GetService serves, so a caller going through
		/// the OLE interface gets nothing, unlike the shell's site.
		/// </summary>
		int Microsoft.VisualStudio.OLE.Interop.IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			ppvObject = IntPtr.Zero;
			return VSConstants.E_NOINTERFACE;
		}

		/// <summary>
		/// Loads the package as the shell does: sites it (which starts it) and asks it to put its items on
		/// the toolbox. The message boxes it shows meanwhile are answered with OK and told to the writer.
		/// </summary>
		public void Load(IVsPackage package, Action<string> messageBoxes)
		{
			Answering(delegate
			{
				ErrorHandler.ThrowOnFailure(package.SetSite(this));
				ErrorHandler.ThrowOnFailure(package.ResetDefaults((uint)__VSPKGRESETFLAGS.PKGRF_TOOLBOXITEMS));
			}, messageBoxes);
		}

		/// <summary>Runs the action; each message box shown meanwhile is answered with OK and its text told to the writer.</summary>
		public void Answering(Action action, Action<string> messageBoxes)
		{
			// A Windows Forms timer ticks only while this thread pumps messages, as a modal
			// dialog's own loop does, so boxes are closed only once the action is inside one.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (System.Windows.Forms.Form form in new ArrayList(System.Windows.Forms.Application.OpenForms))
					if (form.Modal)
					{
						messageBoxes(form.Text + ": " + FormText(form));
						form.Close();
					}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		/// <summary>A form's texts: its controls', and a message box's message (which mono draws rather than holds in a control).</summary>
		private static string FormText(System.Windows.Forms.Control control)
		{
			string text = "";
			System.Reflection.FieldInfo message = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			if (message != null)
				text = (string)message.GetValue(control);
			foreach (System.Windows.Forms.Control child in control.Controls)
				if (child.Text.Length > 0)
					text += " " + child.Text;
			return text.Trim();
		}
	}

	/// <summary>The output window: its panes, each the lines written to it.</summary>
	[ComVisible(true)]
	public class HostOutputWindow : IVsOutputWindow
	{
		public readonly Dictionary<Guid, HostOutputPane> Panes = new Dictionary<Guid, HostOutputPane>();

		/// <summary>
		/// fInitVisible and fClearWithSolution are ignored: every pane starts visible and keeps its
		/// text, and a second call for the same GUID keeps the first name.
		/// </summary>
		int IVsOutputWindow.CreatePane(ref Guid rguidPane, string pszPaneName, int fInitVisible, int fClearWithSolution)
		{
			if (!Panes.ContainsKey(rguidPane))
				Panes[rguidPane] = new HostOutputPane(pszPaneName);
			return VSConstants.S_OK;
		}

		int IVsOutputWindow.DeletePane(ref Guid rguidPane)
		{
			return Panes.Remove(rguidPane) ? VSConstants.S_OK : VSConstants.E_INVALIDARG;
		}

		int IVsOutputWindow.GetPane(ref Guid rguidPane, out IVsOutputWindowPane ppPane)
		{
			HostOutputPane pane;
			Panes.TryGetValue(rguidPane, out pane);
			ppPane = pane;
			return pane == null ? VSConstants.E_INVALIDARG : VSConstants.S_OK;
		}
	}

	[ComVisible(true)]
	public class HostOutputPane : IVsOutputWindowPane
	{
		public string Name;
		public string Text = "";
		public bool Visible = true;

		public HostOutputPane(string name)
		{
			Name = name;
		}

		int IVsOutputWindowPane.OutputString(string pszOutputString) { Text += pszOutputString; return VSConstants.S_OK; }
		int IVsOutputWindowPane.OutputStringThreadSafe(string pszOutputString) { lock (this) Text += pszOutputString; return VSConstants.S_OK; }
		int IVsOutputWindowPane.Activate() { Visible = true; return VSConstants.S_OK; }
		int IVsOutputWindowPane.Hide() { Visible = false; return VSConstants.S_OK; }
		int IVsOutputWindowPane.Clear() { Text = ""; return VSConstants.S_OK; }
		int IVsOutputWindowPane.GetName(ref string pbstrPaneName) { pbstrPaneName = Name; return VSConstants.S_OK; }
		int IVsOutputWindowPane.SetName(string pszPaneName) { Name = pszPaneName; return VSConstants.S_OK; }
		int IVsOutputWindowPane.FlushToTaskList() { return VSConstants.E_NOTIMPL; }
		int IVsOutputWindowPane.OutputTaskItemString(string pszOutputString, VSTASKPRIORITY nPriority, VSTASKCATEGORY nCategory, string pszSubcategory, int nBitmap, string pszFilename, uint nLineNum, string pszTaskItemText) { return VSConstants.E_NOTIMPL; }
		int IVsOutputWindowPane.OutputTaskItemStringEx(string pszOutputString, VSTASKPRIORITY nPriority, VSTASKCATEGORY nCategory, string pszSubcategory, int nBitmap, string pszFilename, uint nLineNum, string pszTaskItemText, string pszLookupKwd) { return VSConstants.E_NOTIMPL; }
	}

	/// <summary>The error list: the task providers registered with it.</summary>
	[ComVisible(true)]
	public class HostTaskList : IVsTaskList
	{
		public readonly Dictionary<uint, IVsTaskProvider> Providers = new Dictionary<uint, IVsTaskProvider>();
		private uint nextCookie = 1;

		/// <summary>The texts of the errors the providers hold.</summary>
		public List<string> Errors
		{
			get
			{
				List<string> errors = new List<string>();
				foreach (IVsTaskProvider provider in Providers.Values)
				{
					// Only ErrorListProvider tasks are read; the shell would enumerate any
					// provider's items through its task enumerator.
					ErrorListProvider errorList = provider as ErrorListProvider;
					if (errorList != null)
						foreach (Task task in errorList.Tasks)
							errors.Add(task.Text);
				}
				return errors;
			}
		}

		int IVsTaskList.RegisterTaskProvider(IVsTaskProvider pProvider, out uint pdwProviderCookie)
		{
			pdwProviderCookie = nextCookie++;
			Providers[pdwProviderCookie] = pProvider;
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Refresh and provider updates do nothing, since Errors reads the providers' tasks afresh
		/// on each get.
		/// </summary>
		int IVsTaskList.UnregisterTaskProvider(uint dwProviderCookie) { Providers.Remove(dwProviderCookie); return VSConstants.S_OK; }
		int IVsTaskList.RefreshTasks(uint dwProviderCookie) { return VSConstants.S_OK; }
		int IVsTaskList.UpdateProviderInfo(uint dwProviderCookie) { return VSConstants.S_OK; }
		int IVsTaskList.AutoFilter(VSTASKCATEGORY cat) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.AutoFilter2(ref Guid guidCustomView) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.DumpOutput(uint dwReserved, VSTASKCATEGORY cat, Microsoft.VisualStudio.OLE.Interop.IStream pstmOutput, out int pfOutputWritten) { pfOutputWritten = 0; return VSConstants.E_NOTIMPL; }
		int IVsTaskList.EnumTaskItems(out IVsEnumTaskItems ppenum) { ppenum = null; return VSConstants.E_NOTIMPL; }
		int IVsTaskList.RegisterCustomCategory(ref Guid guidCat, uint dwSortOrder, VSTASKCATEGORY[] pCat) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.SetSilentOutputMode(int fSilent) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.UnregisterCustomCategory(VSTASKCATEGORY catAssigned) { return VSConstants.E_NOTIMPL; }
	}

	/// <summary>The editor registry: the editor factories by their GUID.</summary>
	[ComVisible(true)]
	public class HostEditorRegistry : IVsRegisterEditors
	{
		public readonly Dictionary<uint, KeyValuePair<Guid, IVsEditorFactory>> Factories = new Dictionary<uint, KeyValuePair<Guid, IVsEditorFactory>>();
		private uint nextCookie = 1;

		int IVsRegisterEditors.RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVsPF, out uint pdwCookie)
		{
			pdwCookie = nextCookie++;
			Factories[pdwCookie] = new KeyValuePair<Guid, IVsEditorFactory>(rguidEditor, pVsPF);
			return VSConstants.S_OK;
		}

		int IVsRegisterEditors.UnregisterEditor(uint dwCookie)
		{
			return Factories.Remove(dwCookie) ? VSConstants.S_OK : VSConstants.E_INVALIDARG;
		}

		/// <summary>
		/// Opens a file with the editor factory of that GUID, as the shell does for a file whose extension the
		/// factory is registered for; gives the factory's answer (an HRESULT).
		/// </summary>
		public int Open(Guid editor, string fileName)
		{
			foreach (KeyValuePair<Guid, IVsEditorFactory> factory in Factories.Values)
				if (factory.Key == editor)
				{
					IntPtr docView, docData;
					string caption;
					Guid cmdUI;
					int flags;
					string physicalView;
					Guid primary = VSConstants.LOGVIEWID_Primary;
					int hr = factory.Value.MapLogicalView(ref primary, out physicalView);
					if (hr < 0)
						return hr;
					// No hierarchy, item or existing document data is passed, and the view and
					// data made are dropped; the shell would site them in a document window, here
					// only the HRESULT counts.
					return factory.Value.CreateEditorInstance(0, fileName, physicalView, null, VSConstants.VSITEMID_NIL, IntPtr.Zero, out docView, out docData, out caption, out cmdUI, out flags);
				}
			return VSConstants.E_INVALIDARG;
		}
	}

	/// <summary>The toolbox: its items (by their type's name) in each category.</summary>
	public class HostToolbox : IToolboxService
	{
		public readonly SortedDictionary<string, List<string>> Categories = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);

		void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem, string category)
		{
			List<string> items;
			if (!Categories.TryGetValue(category, out items))
				Categories[category] = items = new List<string>();
			if (!items.Contains(toolboxItem.TypeName))
				items.Add(toolboxItem.TypeName);
		}

		void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem)
		{
			foreach (List<string> items in Categories.Values)
				items.Remove(toolboxItem.TypeName);
		}

		void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem) { ((IToolboxService)this).AddToolboxItem(toolboxItem, ""); }
		void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem, string category) { if (Categories.ContainsKey(category)) Categories[category].Remove(toolboxItem.TypeName); }
		CategoryNameCollection IToolboxService.CategoryNames { get { return new CategoryNameCollection(new List<string>(Categories.Keys).ToArray()); } }
		string IToolboxService.SelectedCategory { get { return null; } set { } }
		void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format) { throw new NotImplementedException(); }
		void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { throw new NotImplementedException(); }
		void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { throw new NotImplementedException(); }
		void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { throw new NotImplementedException(); }
		ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject) { throw new NotImplementedException(); }
		ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject, IDesignerHost host) { throw new NotImplementedException(); }
		ToolboxItem IToolboxService.GetSelectedToolboxItem() { return null; }
		ToolboxItem IToolboxService.GetSelectedToolboxItem(IDesignerHost host) { return null; }
		ToolboxItemCollection IToolboxService.GetToolboxItems() { throw new NotImplementedException(); }
		ToolboxItemCollection IToolboxService.GetToolboxItems(IDesignerHost host) { throw new NotImplementedException(); }
		ToolboxItemCollection IToolboxService.GetToolboxItems(string category) { throw new NotImplementedException(); }
		ToolboxItemCollection IToolboxService.GetToolboxItems(string category, IDesignerHost host) { throw new NotImplementedException(); }
		bool IToolboxService.IsSupported(object serializedObject, IDesignerHost host) { return false; }
		bool IToolboxService.IsSupported(object serializedObject, ICollection filterAttributes) { return false; }
		bool IToolboxService.IsToolboxItem(object serializedObject) { return false; }
		bool IToolboxService.IsToolboxItem(object serializedObject, IDesignerHost host) { return false; }
		void IToolboxService.Refresh() { }
		void IToolboxService.RemoveCreator(string format) { }
		void IToolboxService.RemoveCreator(string format, IDesignerHost host) { }
		void IToolboxService.SelectedToolboxItemUsed() { }
		object IToolboxService.SerializeToolboxItem(ToolboxItem toolboxItem) { throw new NotImplementedException(); }
		bool IToolboxService.SetCursor() { return false; }
		void IToolboxService.SetSelectedToolboxItem(ToolboxItem toolboxItem) { }
	}

	/// <summary>A tool window's frame: whether it was shown.</summary>
	[ComVisible(true)]
	public class HostToolFrame : IVsWindowFrame
	{
		public readonly string Name;
		public bool Shown;

		public HostToolFrame(string name)
		{
			Name = name;
		}

		int IVsWindowFrame.Show() { Shown = true; return VSConstants.S_OK; }
		int IVsWindowFrame.ShowNoActivate() { Shown = true; return VSConstants.S_OK; }
		int IVsWindowFrame.Hide() { Shown = false; return VSConstants.S_OK; }
		int IVsWindowFrame.IsVisible() { return Shown ? VSConstants.S_OK : VSConstants.S_FALSE; }
		int IVsWindowFrame.IsOnScreen(out int pfOnScreen) { pfOnScreen = Shown ? 1 : 0; return VSConstants.S_OK; }
		int IVsWindowFrame.CloseFrame(uint grfSaveOptions) { Shown = false; return VSConstants.S_OK; }
		int IVsWindowFrame.GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) { pguidRelativeTo = Guid.Empty; px = py = pcx = pcy = 0; return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.GetGuidProperty(int propid, out Guid pguid) { pguid = Guid.Empty; return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.GetProperty(int propid, out object pvar) { pvar = null; return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.QueryViewInterface(ref Guid riid, out IntPtr ppv) { ppv = IntPtr.Zero; return VSConstants.E_NOINTERFACE; }
		int IVsWindowFrame.SetFramePos(VSSETFRAMEPOS dwSFP, ref Guid rguidRelativeTo, int x, int y, int cx, int cy) { return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.SetGuidProperty(int propid, ref Guid rguid) { return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.SetProperty(int propid, object var) { return VSConstants.E_NOTIMPL; }
	}
}
