using System.Collections;
using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
	/// <summary>Hands out one ModuleHandle for each file of a project.</summary>
	public class ModuleManager
	{
		private readonly IIdeProject project;
		private readonly Hashtable handles = new Hashtable();

		public ModuleManager(IIdeProject project)
		{
			this.project = project;
		}

		public IIdeProject Project { get { return project; } }

		public ModuleHandle GetHandle(IIdeFile file)
		{
			// A null file yields null and is never cached.
			if (file == null)
				return null;
			// A Hashtable gives null for a missing key. The first request creates the handle, and
			// later requests for an equal file get the same one.
			ModuleHandle result = (ModuleHandle)handles[file];
			if (result == null)
			{
				result = new ModuleHandle(file);
				handles[file] = result;
			}
			return result;
		}
	}
}
