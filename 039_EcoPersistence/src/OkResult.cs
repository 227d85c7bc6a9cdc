using System;

namespace Eco.Persistence
{
	/// <summary>The result of an update that was written (its precondition, if any, held).</summary>
	[Serializable]
	public sealed class OkResult : UpdateResult
	{
		public OkResult() : base(false)
		{
		}
	}
}
