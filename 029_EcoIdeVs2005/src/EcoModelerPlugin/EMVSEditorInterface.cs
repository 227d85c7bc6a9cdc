#if VS2005
using System;
using EnvDTE;

namespace Eco.Ide.Vs2005.EcoModelerPlugin
{
	/// <summary>
	/// Opens and reloads in Visual Studio's editor the source files the modeler writes.
	/// </summary>
	public class EMVSEditorInterface : IDisposable
	{
		private _DTE application;

		public EMVSEditorInterface(_DTE application)
		{
			this.application = application;
		}

		public void Dispose()
		{
			application = null;
		}

		/// <summary>The open document of that file; null when it is not open.</summary>
		private Document FindDocument(string fileName)
		{
			foreach (Document doc in application.Documents)
				if (String.Equals(doc.FullName, fileName, StringComparison.OrdinalIgnoreCase))
					return doc;
			return null;
		}

		public void OpenModule(string fileName)
		{
			Document doc = FindDocument(fileName);
			if (doc != null)
				doc.Activate();
			else
				application.ItemOperations.OpenFile(fileName, Constants.vsViewKindPrimary);
		}

		/// <summary>The modeler rewrote the file: an open document of it is read again from disk.</summary>
		public void ReloadModule(string fileName)
		{
			Document doc = FindDocument(fileName);
			if (doc == null)
				return;
			doc.Close(vsSaveChanges.vsSaveChangesNo);
			application.ItemOperations.OpenFile(fileName, Constants.vsViewKindPrimary);
		}
	}
}
#endif
