using System.Collections.Generic;
using System.Diagnostics;

namespace Eco.Handles.Design
{
	/// <summary>Writes the framework's messages to its tab of the IDE's message view (the IMessageService the IDE integration registered).</summary>
	public sealed class MessageHelper
	{
		private static readonly List<string> messages = new List<string>();

		private MessageHelper()
		{
		}

		/// <summary>The messages written so far, oldest first.</summary>
		public static string[] Messages
		{
			get { lock (messages) return messages.ToArray(); }
		}

		public static void AddMessage(string message)
		{
			lock (messages)
				messages.Add(message);
			Trace.WriteLine(message, "Eco");
			Eco.Ide.IMessageService messageService = (Eco.Ide.IMessageService)Eco.Ide.EcoIdeIntegration.GetService(typeof(Eco.Ide.IMessageService));
			if (messageService != null)
				messageService.AddMessage(message);
		}

		public static void AddMessage(System.Exception e)
		{
			AddMessage(e.Message);
		}

		/// <summary>A message under a heading (e.g. "Model error").</summary>
		public static void AddMessage(string category, string message)
		{
			AddMessage(category + ": " + message);
		}

		/// <summary>Empties the framework's tab, and the messages kept here.</summary>
		public static void ClearEcoTab()
		{
			lock (messages)
				messages.Clear();
			Eco.Ide.IMessageService messageService = (Eco.Ide.IMessageService)Eco.Ide.EcoIdeIntegration.GetService(typeof(Eco.Ide.IMessageService));
			if (messageService != null)
				messageService.ClearEcoTab();
		}
	}
}
