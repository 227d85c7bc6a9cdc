/*
 * Declares storage that links integer keys to integer values, which can be removed by key alone or
 * by a specific key and value pair.
 */
using Elrevia.Studio.ToolsAPI.Persistence;

using Elrevia.Together.ModelBasics;
using Elrevia.Together.ModelBasics.Storage;

namespace Elrevia.Together.EcoDiagram.Util
{
	public interface IDependenciesStorage
	{
		void Put(int key, int val);
		void Remove(int key);
		void Remove(int key, int val);
	}

}
