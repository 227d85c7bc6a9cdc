/*
 * Entry point that turns an NPath string into a parsed select clause: each GetNPathSelectClause
 * call builds a new NPathSelectClause, which tokenizes and parses the text at once.
 */
using System.Data.Common;
using BraraNia.NPersist.Framework.Persistence.NPath;

namespace BraraNia.NPersist.Framework.Persistence
{
    public class NPathEngine : INPathEngine
    {

		private IContextManager m_ContextManager;
		#region INPathEngine Members

		public NPathEngine()
        {
        }

        public virtual IContextManager ContextManager
        {
			get { return m_ContextManager; }
			set { m_ContextManager = value; }
        }

		public virtual INPathSelectClause GetNPathSelectClause(string NPath)
		{
			INPathSelectClause selectClause = new NPathSelectClause(NPath);
			return selectClause;
		}
		#endregion
	}

}
