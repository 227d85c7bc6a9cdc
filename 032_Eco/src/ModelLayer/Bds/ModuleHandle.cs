using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
	/// <summary>A source file of the project as the code generator keeps it: the same handle for the same file, also after the file is renamed.</summary>
	public class ModuleHandle
	{
		private readonly IIdeFile ideFile;

		internal ModuleHandle(IIdeFile ideFile)
		{
			this.ideFile = ideFile;
		}

		public IIdeFile IdeFile { get { return ideFile; } }

		/// <summary>The file's current full name.</summary>
		public string FileName { get { return ideFile.Name; } }

		/// <summary>The file's current full name.</summary>
		public string Name { get { return ideFile.Name; } }
	}
}
