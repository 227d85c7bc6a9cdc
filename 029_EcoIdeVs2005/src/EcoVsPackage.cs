/*
 * Sets up the ECO package inside Visual Studio. Initialize registers the model-file editor
 * factory, creates the menu handler, subscribes RefreshToolbox to the toolbox events, registers
 * the IDE assembly types and then installs the menu items. The modeler expert wrapper is built
 * lazily from the DTE service the first time EmExpert or EnsureEmExpert is used. Dispose releases
 * the factory, the menu handler (unhooking the toolbox events with it) and the expert, then hands
 * off to the base class.
 */
using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Eco.Ide.VS2005 {
	/// <summary>
	/// The editor attributes tie the .mmcseco extension to EditorFactory_mmcseco, the same type
	/// Initialize registers, and the tool window attributes name ContextAgentPane.
	/// </summary>
	[DefaultRegistryRootAttribute("Software\\Microsoft\\VisualStudio\\8.0"), 
	ProvideLoadKey("Standard", "4.0", "ECO", "Example Software Co", 142),
	InstalledProductRegistration(true, null, null, null), 
	ProvideMenuResource(1000, 6), 
	ProvideToolboxItems(20),
	ProvideAutoLoad("adfc4e65-0397-11d1-9f4e-00a0c911004f"), 
	ProvideAutoLoad("adfc4e66-0397-11d1-9f4e-00a0c911004f"), 
	ProvideAutoLoad("93694fa0-0397-11d1-9f4e-00a0c911004f"), 
	ProvideEditorExtensionAttribute(typeof(EditorFactory_mmcseco), ".mmcseco", 50, NameResourceID = 115, ProjectGuid = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"),
	ProvideEditorFactory(typeof(EditorFactory_mmcseco), 115),
	ProvideEditorLogicalView(typeof(EditorFactory_mmcseco), "{7651a703-06e5-11d1-8ebd-00a0c90f26ea}"), 
	Guid("53BA6655-6F20-47E3-AA22-72B6AD36470E"),
	PackageRegistration(UseManagedResourcesOnly = true), 
	ProvideToolWindow(typeof(ContextAgentPane), Style = VsDockStyle.Tabbed, Window = "3ae79031-e1bc-11d0-8f78-00a0c9110057"),
	ProvideToolWindowVisibility(typeof(ContextAgentPane), "adfc4e63-0397-11d1-9f4e-00a0c911004f")]
	public class EcoVsPackage : Package, IVsInstalledProduct {
		EcoMenuHandler m_EcoMenuHandler;
		EditorFactory_mmcseco editorFactory;
		/// <summary>
		/// Stays null until EmExpert or EnsureEmExpert first runs, so Dispose and EmExpertCreated
		/// must allow for null.
		/// </summary>
		Eco.Ide.Vs2005.EcoModelerPlugin.EmExpertWrapper m_EmExpert;

		public EcoVsPackage()
		{
		}
		
		public int IdBmpSplash(out uint pIdBmp) {
			// Leave these for registration purposes - they are not really used runtime
			pIdBmp = 300;
			return VSConstants.S_OK;
		}
		
		public int IdIcoLogoForAboutbox(out uint pIdIco) {
			pIdIco = 400;
			return VSConstants.S_OK;
		}
		
		public int OfficialName(out string pbstrName) {
			pbstrName = "ECO Visual Studio integration";
			return VSConstants.S_OK;
		}
		
		public int ProductDetails(out string pbstrProductDetails) {
			pbstrProductDetails = "Visual Studio integration for ECO";
			return VSConstants.S_OK;
		}
		
		public int ProductID(out string pbstrPID) {
			pbstrPID = "4.0";
			return VSConstants.S_OK;
		}

		/// <summary>
		/// This method performs basic initialization of the package.
		/// </summary>
		protected override void Initialize() {
			base.Initialize();
			//After base.Initialize value for environment is set
			// Register editor staff
			editorFactory = new EditorFactory_mmcseco(this);
			this.RegisterEditorFactory(editorFactory);
			// Initialize the menu handler
			m_EcoMenuHandler = new EcoMenuHandler(this);
			// Add event listeners
			this.ToolboxInitialized += new EventHandler(RefreshToolbox);
			// Both toolbox events share one handler, which removes and re-adds every ECO item, so
			// repeated firing does not duplicate entries.
			this.ToolboxUpgraded += new EventHandler(RefreshToolbox);

			// Register built in Max plugin assembly types 
			EcoAssemblyInitializer.EnsureIdeRegistered(this);

			// create menu commands and install the menu handler.
			m_EcoMenuHandler.InstallMenuItems();
		}

		protected override void Dispose(bool disposing) {
			try {
				if (editorFactory != null) {
					editorFactory.Dispose();
					editorFactory = null;
				}

				if (m_EcoMenuHandler != null) {
					m_EcoMenuHandler.Dispose();
					// A fresh delegate still unsubscribes, because delegates compare equal when
					// target and method match.
					this.ToolboxInitialized -= new EventHandler(RefreshToolbox);
					this.ToolboxUpgraded -= new EventHandler(RefreshToolbox);
					m_EcoMenuHandler = null;
				}
				if (m_EmExpert != null) {
					m_EmExpert.Dispose();
					m_EmExpert = null;
				}
			}
			finally {
				// Runs even if one of the Dispose calls above throws, so the base package is
				// always disposed.
				base.Dispose(disposing);
			}
		}

		#region Methods
		public T GetService<T>() where T : class {
			// The "as" cast yields null when the service is absent or of another type, so callers
			// must check the result.
			return GetService(typeof(T)) as T;
		}

		public void EnsureEmExpert() {
			if (m_EmExpert == null) m_EmExpert = new Eco.Ide.Vs2005.EcoModelerPlugin.EmExpertWrapper(GetService<EnvDTE._DTE>());
		}

		public Eco.Ide.Vs2005.EcoModelerPlugin.EmExpertWrapper EmExpert {
			get {
				EnsureEmExpert();
				return m_EmExpert;
			}
		}

		/// <summary>
		/// Reports whether the expert exists without creating it, unlike the EmExpert getter, which
		/// builds it on demand.
		/// </summary>
		public bool EmExpertCreated {
			get {
				return m_EmExpert != null;
			}
		}

		private void RefreshToolbox(object sender, EventArgs e) {
			System.Drawing.Design.IToolboxService tbxService = (System.Drawing.Design.IToolboxService)GetService(typeof(System.Drawing.Design.IToolboxService));
			EcoToolBoxHandler.RefreshToolboxItems(tbxService);
		}
		#endregion

	}
}
