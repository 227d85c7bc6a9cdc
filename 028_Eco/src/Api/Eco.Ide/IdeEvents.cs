using System;

namespace Eco.Ide
{
	/// <summary>What a compile of a project in the IDE ended with.</summary>
	public class PostCompileArgs : EventArgs
	{
		private readonly IIdeProject project;
		private readonly bool succeeded;
		private readonly bool isCodeInsight;

		public PostCompileArgs(IIdeProject project, bool succeeded, bool isCodeInsight)
		{
			this.project = project;
			this.succeeded = succeeded;
			this.isCodeInsight = isCodeInsight;
		}

		public IIdeProject Project { get { return project; } }
		public bool Succeeded { get { return succeeded; } }
		/// <summary>True for the IDE's background compile for code insight.</summary>
		public bool IsCodeInsight { get { return isCodeInsight; } }
	}

	public delegate void PostCompileEventHandler(object sender, PostCompileArgs args);

	/// <summary>A file of a project, by its name (the file removed from the project).</summary>
	public class NamedEventArgs : EventArgs
	{
		private readonly string name;

		public NamedEventArgs(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	public delegate void NamedEventHandler(object sender, NamedEventArgs args);

	/// <summary>A file of a project renamed: its old and its new name.</summary>
	public class RenamedEventArgs : EventArgs
	{
		private readonly string oldName;
		private readonly string name;

		public RenamedEventArgs(string oldName, string name)
		{
			this.oldName = oldName;
			this.name = name;
		}

		public string OldName { get { return oldName; } }
		public string Name { get { return name; } }
	}

	public delegate void RenamedEventHandler(object sender, RenamedEventArgs args);
}
