/*
 * Before each save of the module, its editor buffer is rebuilt as the XML of a Package, so manual
 * edits in the editor are overwritten.
 */
using System;
using System.IO;

using Elrevia.Studio.ToolsAPI;
using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
	class SavePackageHandler
	{
		private IOTAModule module;
		private Package package;

		internal SavePackageHandler(IOTAModule module, Package package)
		{
			this.module = module;
			this.package = package;
			// The subscription is made in the constructor, so creating the handler is enough to
			// attach it to the module.
			module.BeforeSave += new EventHandler(BeforeSaveModule);
		}
		private void BeforeSaveModule(object sender, EventArgs args)
		{
			StringWriter sw = new StringWriter();
			
			// Generate text
			new PackageXmlWriter().WritePackage(package, sw);
			
			// Find source editor
			IOTAEditor editor = module.CurrentEditor;
			IOTASourceEditor sourceEditor = editor as IOTASourceEditor;

			IOTAFileWriter writer = sourceEditor.CreateWriter();
			// Deletes from the writer's start through the end of the buffer before the new text is
			// inserted.
			writer.DeleteTo(int.MaxValue);
			writer.Insert(sw.ToString());
			writer.Close();
		}
	}
}
