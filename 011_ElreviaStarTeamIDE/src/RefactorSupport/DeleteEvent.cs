/*
 * A pending deletion of a single path, stored under the key it was given as a file event.
 */
using System;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	[Serializable()]
	public class DeleteEvent : FileEvent
	{
		private System.String m_deletePath;

		public DeleteEvent(System.String deletePath, System.String key) : base(key)
		{
			m_deletePath = deletePath;
		}

		public System.String Path
		{
			get
			{
				return m_deletePath;
			}
		}
	}
}
