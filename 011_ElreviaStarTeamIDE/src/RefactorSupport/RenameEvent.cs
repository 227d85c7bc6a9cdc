/*
 * A pending rename from one path to another, tagged with a key; the grouping and repository replay
 * code read both paths, which are set only in the constructor.
 */
using System;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	[Serializable()]
	public class RenameEvent : FileEvent
	{
		private System.String m_fromPath;
		private System.String m_toPath;

		public RenameEvent(System.String fromPath, System.String toPath, System.String key) : base(key)
		{
			m_fromPath = fromPath;
			m_toPath = toPath;				
		}
    
		public System.String FromPath
		{
			get
			{
				return m_fromPath;
			}
        }
    
		public System.String ToPath
		{
			get
			{
				return m_toPath;
			}
		}
	}
}
