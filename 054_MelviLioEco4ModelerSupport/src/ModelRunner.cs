/*
 * Loads model XML into a type system and, if that system is runnable, opens a debugger over a
 * prototype object space built from it. Model errors and exceptions are shown in message boxes
 * instead of being thrown to the caller.
 */
using Eco.ModelLayer.Design;
using Eco.Framework.DefaultImpl;
using Eco.Handles;
using Eco.Windows.Forms;

namespace MelviLio.Eco4Modeler.Support
{

	public class ModelRunner
	{
		public ModelRunner()
		{
		}

		public void Run(string modelXml)
		{
			using (XmlToModelSpaceConverter converter = new XmlToModelSpaceConverter(modelXml, null))
			{
				try
				{
					if (!converter.TypeSystem.IsRunnable)
					{
						System.Windows.Forms.MessageBox.Show(converter.TypeSystem.NonRunnableReason, "Model errors", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						// The early return still leaves the using block, so the converter is
						// disposed.
						return;
					}
					EcoSpace debugSpace = new PrototypeEcoSpace(converter.TypeSystem);
					debugSpace.Active = true;
					var debugger = new EcoSpaceDebugger(debugSpace);
					WinFormDequeuer.Active = true;
					converter.EcoModelLayerSpace.Active  = true;
					// The dialog is modal, so the debug space is deactivated only after the user
					// closes the debugger.
					debugger.ShowDialog();
					debugger.Dispose();
					debugSpace.Active = false;
				}
				catch (System.Exception exception)
				{
					System.Windows.Forms.MessageBox.Show(exception.Message, "An error has occurred", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
	}
}
