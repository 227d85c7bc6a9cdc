using System.Collections;
using Microsoft.VisualBasic;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public class NPathFromClause : NPathClause, INPathFromClause
    {

        private ArrayList m_Tokens;

        public NPathFromClause(ArrayList tokens)
        {
            m_Tokens = new ArrayList();
            Parse(tokens);
        }

        public virtual ArrayList Tokens
        {
            get { return m_Tokens; }
            set { m_Tokens = value; }
        }

        /// <summary>
        /// Commas are dropped and exactly one token must remain, the class name. "from Customer ,"
        /// passes as Customer, and "from A, B" fails on B.
        /// </summary>
        public virtual void Parse(ArrayList tokens)
        {
			foreach (string token in tokens) {
				string strToken = token;
				string sToken = Strings.LCase(strToken);
				if (sToken == ",") {
				} else {
					Tokens.Add(strToken);
				}
			}
			if (Tokens.Count < 1)
				throw new NPathException("NPath select statement must name a class after the from keyword!");
			if (Tokens.Count > 1)
				throw new NPathException("NPath unexpected token: '" + Tokens[1] + "'!");
        }

        public virtual IClassMap GetMainClassMap(IDomainMap domainMap)
        {
            return domainMap.GetClassMap((string) Tokens[0]);
        }

        /// <summary>
        /// The main class's table always comes first. Only an entry that is that same table map
        /// object is left out; the other tables follow in the order of additionalTables.
        /// </summary>
        public virtual string ToSql(IDomainMap domainMap, IClassMap mainClassMap, ArrayList additionalTables)
        {
			string fromSql = " From " + GetTableName(mainClassMap.GetTableMap());
			foreach (ITableMap tableMap in additionalTables)
			{
				if (tableMap != mainClassMap.GetTableMap())
					fromSql += ", " + GetTableName(tableMap);
			}
			return fromSql;
        }
    }

}
