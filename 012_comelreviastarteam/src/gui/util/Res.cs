/*
 * Looks up localized strings in the resources named after this class, formats them with arguments,
 * and pairs a key's text with its tooltip entry; the ResourceManager is created on first use and
 * then reused.
 */
using System;
using System.Resources;
namespace com.elrevia.starteam.gui.util{
using com.elrevia.starteam.gui.model.action;

public class Res : ResIDs
{
	private static ResourceManager manager;

	private static ResourceManager getResourceManager()
	{
		if (manager == null)
			manager = new ResourceManager("com.elrevia.starteam.gui.util.Res", typeof(Res).Assembly);
		return manager;
	}

	private Res()
	{
	}

	public static String getString(String key)
	{
		return com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
	}

	public static String formatKey(String key, Object[] args)
	{
		return java.text.MessageFormat.format(getString(key), args);
	}

	public static ActionInfo getActionInfo(String key)
	{
		String text = com.elrevia.starteam.gui.util.ResourceKeys.getString(getResourceManager(), key);
		// The tooltip is read from the key plus "_tooltip", so "open" pairs with "open_tooltip".
		String tooltip = com.elrevia.starteam.gui.util.ResourceKeys.find(getResourceManager(), key + "_tooltip");
		return new ActionInfo(text, tooltip);
	}
}
}
