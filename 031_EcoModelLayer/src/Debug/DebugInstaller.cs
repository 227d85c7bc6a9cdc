/*
 * Static hooks that add debug tooling to the IDE: model editor plugins and a menu item that opens
 * the playground form. IDERegister installs only the plugins; the menu item comes from a separate
 * InstallPlaygroundForm call. The private constructor keeps the class from being instantiated.
 */
using System;
using Eco.Ide;
using Eco.ModelLayer.Bds;

namespace Eco.ModelLayer.Debug
{
    public sealed class DebugInstaller
    {
        private DebugInstaller()
        {
        }
        /// <summary>
        /// Each click opens a new, separate PlaygroundForm.
        /// </summary>
        private static void Execute(object sender, EventArgs e)
        {
            IModelService ms = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
            PlaygroundForm form = new PlaygroundForm(ms);
            form.Show();
        }

        /// <summary>
        /// Runs as the menu item's popup handler and sets its enabled state from the current active
        /// project, enabling it only when that project has a model with at least one package.
        /// </summary>
        private static void Popup(object sender, EventArgs e)
        {
            IMenuItem menu = sender as IMenuItem;
            IIdeService ide = EcoIdeIntegration.GetService(typeof(IIdeService)) as IIdeService;
            IModelService ms = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;
            IIdeProject proj = ide.GetActiveProject();
            IModel model = ms.GetModelForProject(proj);
            menu.Enabled = (model != null && model.Space.AllPackages.Length > 0);
        }

        /// <summary>
        /// Registers five plugin instances with ModelEditor, in this order.
        /// </summary>
        public static void InstallModelEditorPlugins()
        {
            ModelEditor.RegisterPlugin(new RemoveDefaultNamesPlugin());
            ModelEditor.RegisterPlugin(new RemoveAssocEndNamesIdenticalToClassNamePlugin());
            ModelEditor.RegisterPlugin(new RestoreDefaultNames());
            ModelEditor.RegisterPlugin(new EcoSpaceDebuggerPlugin());
            ModelEditor.RegisterPlugin(new ReapplyAllAttributeTypes());
        }

        public static void IDERegister()
        {
            InstallModelEditorPlugins();
        }

        public static void InstallPlaygroundForm()
        {
            IMenuService ms = (IMenuService)EcoIdeIntegration.GetService(typeof(IMenuService));
            // Execute is passed as the click handler and Popup as the handler that sets the item's
            // enabled state.
            ms.AddMenuItem("mnuModelLayerPlayground",
                ModelLayerStringRes.mnuCaption_PlaygroundForm,
                new EventHandler(Execute), new EventHandler(Popup), null, 7000);
        }
    }
}
