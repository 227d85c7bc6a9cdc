/*
 * Adds a quick-prototype command to the Eco IDE menu that runs the active project's model in a
 * debugger window. IDERegister hooks the menu item to one shared instance, whose Popup handler
 * enables it only when the model has packages. A click converts the design-time model to a
 * run-time type system, asks for XML persistence options, stores them per project, activates a new
 * EcoSpace and shows it. When the window closes, FormClosing writes any remaining dirty objects
 * through the space's persistence service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Eco.ObjectRepresentation;
using Eco.Handles;
using Eco.Persistence;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Design;
using Eco.Windows.Forms;
using Eco.Ide;
using Eco.Ide.Bds;
using Eco.UmlRt;
using Eco.Services;

namespace Eco.ModelLayer.Design
{
    [System.Drawing.ToolboxBitmap(typeof(Eco.ModelLayer.Design.PrototypeTool))]
    public class PrototypeTool
    {
        /// <summary>
        /// A single instance is used so that every menu click reaches the same object, which keeps
        /// the reference to the open prototype window.
        /// </summary>
        static PrototypeTool C_Instance = new PrototypeTool();
        /// <summary>
        /// Settings are kept per project as strings, so the flag is written with bool.ToString()
        /// and read back by comparing against "True".
        /// </summary>
        static GenericProjectStorage useXmlSetting = GenericProjectStorage.Instance("Prototype.UseXml");
        static GenericProjectStorage xmlFileName = GenericProjectStorage.Instance("Prototype.FileName");
        /// <summary>
        /// Holds the debugger window from the last launch so it can be closed before a new one
        /// opens.
        /// </summary>
        EcoSpaceDebugger prototype;

        public static void IDERegister()
        {
            C_Instance.RegisterInEcoMenu();
        }

        void RegisterInEcoMenu()
        {
            IMenuService menuService = (IMenuService)EcoIdeIntegration.GetService(typeof(IMenuService));

            menuService.AddMenuItem("mnuEcoQuickPrototype", DesignStringRes.ToolCaption, new EventHandler(MenuItemClick), new EventHandler(Popup), this, 100);
        }

        private void MenuItemClick(object sender, EventArgs args)
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject ideProject = ideService.GetActiveProject();
            if (ideProject != null)
                LaunchPrototype(ideProject);
        }

        private void Popup(object sender, EventArgs args)
        {
            IMenuItem menuItem = sender as IMenuItem;
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IModelService iModelService = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
            IIdeProject ideProject = ideService.GetActiveProject();
            IModel iModel = iModelService.GetModelForProject(ideProject);
            // Popup runs before the menu is shown, so the item is greyed out unless the active
            // project has a model with at least one package.
            menuItem.Enabled = (iModel != null) && (iModel.Space.AllPackages.Length > 0);
        }

        private void LaunchPrototype(IIdeProject ideProject)
        {
            IModelService iModelService = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
            IModel iModel = iModelService.GetModelForProject(ideProject);

            // Creates a run-time model from the design time model...
            ModelLayerToUmlRt conv = new ModelLayerToUmlRt();
            IEcoTypeSystem typeSystem = conv.ConvertModel(iModel.Space, iModel.Dictionary);

            // An unrunnable model shows its reason and ends here, before the options dialog is
            // ever shown.
            if (!typeSystem.IsRunnable)
            {
                MessageBox.Show(typeSystem.NonRunnableReason,
                    DesignStringRes.ErrorInPrototypeModel,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PrototypeConfigForm config = new PrototypeConfigForm();
            config.UseXml = useXmlSetting.GetSetting(ideProject) == (true).ToString();
            config.FileName = xmlFileName.GetSetting(ideProject);

            if (iModel == null || iModel.Space.AllPackages.Length == 0)
                config.DisableForm();

            // With no stored name, the default sits beside the project file, e.g.
            // C:\Proj\App.csproj gives C:\Proj\TestData.xml.
            if (String.IsNullOrEmpty(config.FileName))
                config.FileName = Path.GetDirectoryName(ideProject.FileName) + @"\TestData.xml";

            if (config.ShowDialog() == DialogResult.OK)
            {
                PrototypeEcoSpace space = new PrototypeEcoSpace(typeSystem);

                // Without XML the space gets no persistence mapper, so the objects live only in
                // memory.
                if (config.UseXml)
                {
                    PersistenceMapperXml mapper = new PersistenceMapperXml();
                    mapper.FileName = config.FileName;
                    space.PersistenceMapper = mapper;

                }
                // Write the config to the IDE's user project settings
                useXmlSetting.SetSetting(ideProject, config.UseXml.ToString());
                // The choices are saved before activation, so they are remembered even if
                // activating the space fails.
                xmlFileName.SetSetting(ideProject, config.FileName);

                // Close raises the old window's FormClosing handler, so its dirty objects are
                // written before it is disposed and replaced.
                if (prototype != null)
                {
                    prototype.Close();
                    prototype.Dispose();
                }

                try
                {
                    // Activation can throw, for example on a bad XML file; the error is shown and
                    // no window is opened.
                    space.Active = true;
                }
                catch (Exception e)
                {

                    MessageBox.Show(e.Message, "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    return;
                }
                prototype = new Eco.Windows.Forms.EcoSpaceDebugger(space, EcoIdeIntegration.GetService(typeof(IHelpService)) as IHelpService);
                prototype.Text = DesignStringRes.PrototypeToolWindowCaption;

                // Start the lazy query dequeuer
                Eco.Windows.Forms.WinFormDequeuer.Active = true;
                prototype.Show();
                prototype.BringToFront();
                // The handler is attached per window, which lets FormClosing find its space
                // through the sender.
                prototype.FormClosing += new FormClosingEventHandler(FormClosing);
            }
        }

        public void FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ensure the the data is saved to the XML file...

            EcoSpace space = (sender as EcoSpaceDebugger).EcoSpace;
            // Only objects still dirty when the window closes are written, and only when the
            // space has a persistence mapper (the XML file); otherwise no persistence call is made.
            IObjectList dirtyList = EcoServiceHelper.GetDirtyListService(space).AllDirtyObjects();

            // Saving happens only when objects are dirty and the space is persistent, which
            // depends on whether a mapper was set at launch.
            if (dirtyList.Count > 0 && ((DefaultEcoSpace)space).Persistent)
                EcoServiceHelper.GetPersistenceService(space).UpdateDatabaseWithList(dirtyList);
        }


    }
}
