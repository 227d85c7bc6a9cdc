// Stands in for the shell's managed package base class (Microsoft.VisualStudio.Shell.Package in the shell framework library), whose package does not compile beside the product; only the members called.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>
	/// A package the shell loads: the shell sites it (SetSite), which starts it (Initialize). Its services are
	/// its own menu command service and then the shell's. The first package sited gives the global services.
	/// </summary>
	public abstract class Package : IVsPackage, IServiceProvider
	{
		private static ServiceProvider globalProvider;
		private ServiceProvider provider;
		private OleMenuCommandService menuCommandService;
		private readonly Dictionary<Type, ToolWindowPane> toolWindows = new Dictionary<Type, ToolWindowPane>();
		private readonly List<uint> editorFactoryCookies = new List<uint>();

		/// <summary>Raised when the shell asks the package to put its items on the toolbox for the first time.</summary>
		public event EventHandler ToolboxInitialized;
		/// <summary>Raised when the shell asks the package to put its items on the toolbox again (a newer version).</summary>
		public event EventHandler ToolboxUpgraded;

		protected Package()
		{
		}

		/// <summary>Called once the package is sited; the shell's services can be asked from here on.</summary>
		protected virtual void Initialize()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && provider != null)
			{
				IVsRegisterEditors registerEditors = GetService(typeof(SVsRegisterEditors)) as IVsRegisterEditors;
				if (registerEditors != null)
					foreach (uint cookie in editorFactoryCookies)
						registerEditors.UnregisterEditor(cookie);
				editorFactoryCookies.Clear();
				provider.Dispose();
				provider = null;
			}
		}

		/// <summary>The package's own menu command service, then the shell's services.</summary>
		protected virtual object GetService(Type serviceType)
		{
			if (serviceType == typeof(IMenuCommandService) || serviceType == typeof(OleMenuCommandService))
			{
				if (menuCommandService == null && provider != null)
					menuCommandService = new OleMenuCommandService(this);
				return menuCommandService;
			}
			return provider == null ? null : provider.GetService(serviceType);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		/// <summary>A service of the shell that sited the first package.</summary>
		public static object GetGlobalService(Type serviceType)
		{
			return globalProvider == null ? null : globalProvider.GetService(serviceType);
		}

		/// <summary>Tells the shell's editor registry of the factory, under the factory's GUID.</summary>
		protected void RegisterEditorFactory(IVsEditorFactory factory)
		{
			IVsRegisterEditors registerEditors = GetService(typeof(SVsRegisterEditors)) as IVsRegisterEditors;
			if (registerEditors == null)
				throw new InvalidOperationException("The shell has no editor registry.");
			Guid editorGuid = factory.GetType().GUID;
			uint cookie;
			ErrorHandler.ThrowOnFailure(registerEditors.RegisterEditor(ref editorGuid, factory, out cookie));
			editorFactoryCookies.Add(cookie);
		}

		/// <summary>The package's tool window of that type (one instance here); made when create is set.</summary>
		public ToolWindowPane FindToolWindow(Type toolWindowType, int id, bool create)
		{
			ToolWindowPane pane;
			if (toolWindows.TryGetValue(toolWindowType, out pane) || !create)
				return pane;
			pane = (ToolWindowPane)Activator.CreateInstance(toolWindowType);
			pane.Package = this;
			toolWindows[toolWindowType] = pane;
			pane.OnToolWindowCreated();
			return pane;
		}

		int IVsPackage.SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
		{
			if (psp == null)
			{
				Dispose(true);
				return VSConstants.S_OK;
			}
			provider = new ServiceProvider(psp);
			if (globalProvider == null)
				globalProvider = new ServiceProvider(psp);
			Initialize();
			return VSConstants.S_OK;
		}

		int IVsPackage.ResetDefaults(uint grfFlags)
		{
			if ((grfFlags & (uint)__VSPKGRESETFLAGS.PKGRF_TOOLBOXITEMS) != 0 && ToolboxInitialized != null)
				ToolboxInitialized(this, EventArgs.Empty);
			if ((grfFlags & (uint)__VSPKGRESETFLAGS.PKGRF_TOOLBOXSETUP) != 0 && ToolboxUpgraded != null)
				ToolboxUpgraded(this, EventArgs.Empty);
			return VSConstants.S_OK;
		}

		int IVsPackage.QueryClose(out int pfCanClose)
		{
			pfCanClose = 1;
			return VSConstants.S_OK;
		}

		int IVsPackage.Close()
		{
			Dispose(true);
			return VSConstants.S_OK;
		}

		int IVsPackage.GetAutomationObject(string pszPropName, out object ppDisp)
		{
			ppDisp = null;
			return VSConstants.E_NOTIMPL;
		}

		int IVsPackage.CreateTool(ref Guid rguidPersistenceSlot)
		{
			return VSConstants.E_NOTIMPL;
		}

		int IVsPackage.GetPropertyPage(ref Guid rguidPage, VSPROPSHEETPAGE[] ppage)
		{
			return VSConstants.E_NOTIMPL;
		}
	}
}
