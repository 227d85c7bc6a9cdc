namespace Eco.Handles.Design
{
	/// <summary>Shows the messages of the designer's tools in the framework's tab of the IDE's message view.</summary>
	public class MessageDisplay
	{
		public void AddMessage(string message)
		{
			MessageHelper.AddMessage(message);
		}

		/// <summary>A message under a title, such as an error's.</summary>
		public void AddMessage(string title, string message)
		{
			if (string.IsNullOrEmpty(title))
				MessageHelper.AddMessage(message);
			else
				MessageHelper.AddMessage(title + ": " + message);
		}
	}
}
