// Stand-in for the source-code interface `Elrevia.SCI`: what the framework's model service reads to
// show the source of a model element -- the open projects, a project's files, a file's namespace
// declarations and class parts, and the positions of classes and members. Declarations of the called
// members; the objects keep plain state, the host fills them.
using System.Collections;

namespace Elrevia.SCI
{
	public partial class SciFile
	{
		/// <summary>What the file declares at its top level (namespace declarations, ...).</summary>
		public ArrayList DeclaredElements { get; } = new ArrayList();
	}

	/// <summary>A namespace as one file declares it: the class parts and other declarations in it.</summary>
	public class SciNamespaceDeclaration : SciElement
	{
		public ArrayList Objects { get; } = new ArrayList();
	}

	/// <summary>The part of a class that one file declares.</summary>
	public class SciClassPart : SciElement
	{
		/// <summary>The whole class the part belongs to.</summary>
		public SciClass CorrespondingClass { get; set; }
	}

	public partial class SciProject
	{
		/// <summary>The project's source files.</summary>
		public ArrayList Files { get; } = new ArrayList();

		/// <summary>The file of that name (a full path, or a name relative to the project), or null.</summary>
		public virtual SciFile FindFile(string fileName)
		{
			foreach (SciFile f in Files)
				if (string.Equals(f.Name, fileName, System.StringComparison.OrdinalIgnoreCase))
					return f;
			return null;
		}
	}

	public partial class SciModel
	{
		private readonly ArrayList mProjects = new ArrayList();

		/// <summary>The source models of the open projects.</summary>
		public ArrayList Projects()
		{
			return mProjects;
		}
	}
}
