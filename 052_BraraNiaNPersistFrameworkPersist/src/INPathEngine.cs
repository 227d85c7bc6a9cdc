/*
 * Contract for the entry point that turns an NPath string into a parsed select clause.
 */
using System.Data.Common;
using BraraNia.NPersist.Framework.Persistence.NPath;

namespace BraraNia.NPersist.Framework.Persistence
{
    public interface INPathEngine
    {
        IContextManager ContextManager
        {
            get;
            set;
        }
        INPathSelectClause GetNPathSelectClause(string NPath);
    }

}
