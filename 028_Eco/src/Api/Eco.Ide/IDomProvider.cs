using System.CodeDom;

namespace Eco.Ide
{
	/// <summary>The CodeDOM of an IDE source file: read it, change it, write it back.</summary>
	public interface IDomProvider
	{
		CodeCompileUnit GetCodeDom();
		void WriteCodeDom();
	}
}
