using System;
using System.Reflection;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Eco.Handles;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;

namespace Eco.Ide.VS2005
{
	/// <summary>
	/// Class intended to refresh the Visual Studio IDE toolbox easily.
	/// </summary>
	/// <remarks>
	/// Refreshing removes the toolbox items of each assembly and then adds them again.
	/// </remarks>
	internal static class EcoToolBoxHandler {
		private const string EcoCategory = "ECO";
		private const string PersistenceCategory = "ECO Persistence";

		/// <summary>
		/// Removing before adding makes repeated refreshes replace the items instead of stacking
		/// copies.
		/// </summary>
		public static void RefreshToolboxItems(IToolboxService tbxService) {
			InstallRemoveToolboxItems(true, tbxService);
			InstallRemoveToolboxItems(false, tbxService);
		}

		/// <summary>
		/// A null assembly is skipped. Every toolbox item found in the assembly is either removed
		/// or added under the given category.
		/// </summary>
		private static void InstallRemoveToolboxItems(Assembly assembly, string category, bool remove, IToolboxService tbxService) {
			if (assembly == null) return;
			IEnumerator enumerator = ToolboxService.GetToolboxItems(assembly, null).GetEnumerator();
			while (enumerator.MoveNext()) {
				ToolboxItem current = (ToolboxItem)enumerator.Current;
				if (remove)
					tbxService.RemoveToolboxItem(current);
				else 
					tbxService.AddToolboxItem(current, category);
			}
		}

		private static void InstallRemoveToolboxItems(bool remove, IToolboxService tbxService) {
			// Each type below serves only to locate the assembly that holds it. To stock another
			// assembly, add a type from it with its category, in both the remove and add passes.
			Type type = typeof(ElementHandle); // Just need one class in Eco.Handles package to refer to
			Assembly assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, EcoCategory, remove, tbxService);

			// Now install persistence stuff
			type = typeof(Eco.Persistence.PersistenceMapperProvider);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
			type = typeof(Eco.Persistence.SyncHandler);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
			type = typeof(Eco.Persistence.PersistenceMapperXml);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
			type = typeof(Eco.Persistence.PersistenceMapperSqlServer);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
#if NOT_IN_SOURCES // the Oracle, MySQL and Mimer mappers' assemblies are not in the sources
			type = typeof(Eco.Persistence.PersistenceMapperOracle);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
			type = typeof(Eco.Persistence.PersistenceMapperMySql);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
			type = typeof(Eco.Persistence.PersistenceMapperMimer);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, PersistenceCategory, remove, tbxService);
#endif

#if NOT_IN_SOURCES // the WinForms handles' and the web controls' assemblies are not in the sources
			type = typeof(CurrencyManagerHandle);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, EcoCategory, remove, tbxService);

			type = typeof(Eco.Web.UI.WebControls.EcoDataSource);
			assembly = type.Assembly;
			InstallRemoveToolboxItems(assembly, EcoCategory, remove, tbxService);
#endif
		}

	}
}
