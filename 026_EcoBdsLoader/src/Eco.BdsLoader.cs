/*
 * Registers the package's design-time parts with the host IDE. The static entry point first checks
 * the IDE personality, then calls each subsystem's own registration in a fixed sequence. The
 * sequence runs from the licensing GUI and core registration, through a post-license check, to
 * persistence, model editor, debugging, model layer, handles and plugin tools.
 */
using Eco.Ide;
using Eco.Ide.Licensing;
using Eco.Licensing;
using Eco.Ide.Bds;
using Eco.ModelLayer.Bds;
using Elrevia.Studio.ToolsAPI;
using Eco.Handles.Design;
using Eco.Persistence.Design;
using Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins;
using Eco.ModelEditor.Design;
using Eco.ModelLayer.Debug;
using Eco.ModelLayer.Design;

namespace Eco.BdsLoader {
	/// <summary>
	/// Initialize the BdsLoader package
	/// </summary>
	public sealed class Loader {
		/// <summary>
		/// Private constructor: the class exposes only a static method and is never instantiated.
		/// </summary>
		private Loader() { }
		/// <summary>
		/// IDE registration for Design-time elements
		/// </summary>
		public static void IDERegister() {
			IOTAPersonalityService personalityService = ElreviaIDE.GetService(typeof(IOTAPersonalityService)) as IOTAPersonalityService;
			// If the service cannot be obtained, registration still goes ahead; it stops early
			// only when the service reports no Delphi .NET personality.
			if (personalityService != null && !personalityService.PersonalityExists(OTAIDEPersonalities.sDelphiDotNetPersonality)) {
				return;
			}
			LicenseHandler.RegisterGUI(new LicensingGUI());
			Eco.Ide.Bds.Registration.IDERegister();
			RegisterValidator.IDERegister();
			BDSInstaller.IDERegister();

			// Called after the core, validator and installer registrations and before all the
			// remaining subsystem registrations.
			Eco.Ide.Bds.Registration.PostLicenseCheck();
			Eco.Persistence.Design.Initialize.IDERegister();
			Eco.Persistence.Design.Registration.IDERegister();
			Eco.Persistence.Design.PMapperCreatorHandlerPMP.IDERegister();
			Eco.Persistence.Design.PMapperValidator.IDERegister();
			Eco.Persistence.Design.ConnectionsCreatorHandler.IDERegister();
			Eco.ModelEditor.Design.ModelEditorTool.IDERegister();
			Eco.ModelLayer.Debug.DebugInstaller.IDERegister();
			Eco.ModelLayer.Design.Initialize.IDERegister();
			Eco.ModelLayer.Design.PrototypeTool.IDERegister();
			Eco.Handles.Design.Registration.IDERegister();
			Eco.Handles.Design.CodeGenAutoform.IDERegister();
			Db2EcoTool.IDERegister();
			RoseEcoSpaceDesignerPlugin.Units.RoseEcoSpaceDesignerPlugin.IDERegister();
		}
	}
}
