using System;
using System.Collections;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	/// <summary>
	/// The plug-in's open embedded windows by key: Add hands a window to the host's editor area,
	/// the window's Closed removes it again.
	/// </summary>
	public class EmbeddedWindowHolder
	{
		private static Hashtable m_windows = new Hashtable();

		public static EmbeddedInteropWindow Find(string idName)
		{
			if (idName == null)
				return null;
			return (EmbeddedInteropWindow)m_windows[idName];
		}

		public static void Add(EmbeddedInteropWindow window)
		{
			m_windows[window.IdName] = window;
			IInteropEmbeddedWindowService service = (IInteropEmbeddedWindowService)ElreviaIDE.GetService(typeof(IInteropEmbeddedWindowService));
			service.ShowWindow(window);
		}

		public static void Remove(string idName)
		{
			m_windows.Remove(idName);
		}
	}
}
