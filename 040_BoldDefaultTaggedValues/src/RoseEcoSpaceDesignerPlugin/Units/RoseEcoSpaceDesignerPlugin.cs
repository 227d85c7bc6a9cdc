/*
 * Creates a single RosePlugin and registers it both as the project-file storage notifier and as
 * the handler for the Rose Import menu item. Because it is one object, the settings the menu
 * command edits are the same ones saved with the project.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Eco.ModelLayer;
using Eco.Ide;

namespace RoseEcoSpaceDesignerPlugin.Units
{
	public sealed class RoseEcoSpaceDesignerPlugin
	{
    public static void IDERegister()
    {
      RosePlugin plugin;
      IOTAProjectFileStorage SectionMan;
      IMenuService MenuService;

      plugin = new RosePlugin();
      SectionMan = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
      SectionMan.AddNotifier(plugin);
      MenuService = (IMenuService)EcoIdeIntegration.GetService(typeof(IMenuService));
      MenuService.AddMenuItem("mnuRoseImport", "Rose Import", new EventHandler(plugin.Execute), new EventHandler(plugin.OnPopup), plugin, 110);
    }
	}
}
