/*
 * Wraps an SDK add result and keeps its own typed reference next to the base's, so the implicit
 * conversion returns the add-specific object; a null value maps to null in both directions.
 */
using com.quavavio.starteam;
using com.quavavio.util;

namespace Elrevia.StarTeam {
	/// <summary>
	/// The result of an add operation.
	/// </summary>
	public class AddResult : FileResult {
		public static implicit operator com.quavavio.starteam.AddResult(AddResult arg) {
			if(arg != null)
				return arg.m_impl;
			return null;
		}

		private com.quavavio.starteam.AddResult m_impl = null;

		public AddResult(com.quavavio.starteam.AddResult impl) : base(impl) {
			m_impl = impl;
		}

		public static AddResult Wrap(com.quavavio.starteam.AddResult impl) {
			if(impl != null)
				return new AddResult(impl);
			return null;
		}
	}
}
