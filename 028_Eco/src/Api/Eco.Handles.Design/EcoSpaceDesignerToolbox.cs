using System.Collections;

namespace Eco.Handles.Design
{
	/// <summary>
	/// The tools the EcoSpace designer offers on its toolbar. Add-ins add theirs when the IDE
	/// registers them; the designer lists them and runs the one the user picks.
	/// </summary>
	public sealed class EcoSpaceDesignerToolbox
	{
		private static readonly ArrayList tools = new ArrayList();

		private EcoSpaceDesignerToolbox()
		{
		}

		/// <summary>Adds a tool; a tool of a type already there replaces it, so registering twice shows it once.</summary>
		public static void AddTool(DBToolBase tool)
		{
			if (tool == null)
				return;
			lock (tools)
			{
				for (int i = 0; i < tools.Count; i++)
				{
					if (tools[i].GetType() == tool.GetType())
					{
						tools[i] = tool;
						return;
					}
				}
				tools.Add(tool);
			}
		}

		/// <summary>The tools added so far, in the order they were added.</summary>
		public static DBToolBase[] Tools
		{
			get
			{
				lock (tools)
					return (DBToolBase[])tools.ToArray(typeof(DBToolBase));
			}
		}
	}
}
