/*
 * Renders the order by part of an NPath query as SQL. The constructor parses the tokens that
 * follow "order by" and keeps all but commas. ToSql turns each remaining token into a column
 * through the inherited TraverseProperties and joins the columns, using a single direction for the
 * whole list.
 */
using System.Collections;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public class NPathOrderByClause : NPathClause, INPathOrderByClause
    {

        private ArrayList m_Tokens;
        /// <summary>
        /// One direction flag covers every column; ToSql sets it from asc/desc tokens, and the
        /// value stays on the instance afterwards.
        /// </summary>
        private bool m_Descending;

        public NPathOrderByClause(ArrayList tokens)
        {
            // Allocated before Parse, which appends through the Tokens property.
            m_Tokens = new ArrayList();
            Parse(tokens);
        }
        public virtual ArrayList Tokens
        {
            get { return m_Tokens; }
            set { m_Tokens = value; }
        }
        public virtual bool Descending
        {
            get { return m_Descending; }
            set { m_Descending = value; }
        }

        /// <summary>
        /// Appends rather than replaces, so a second call adds to the tokens already held.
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
        }

        public virtual string ToSql(IDomainMap domainMap, IClassMap mainClassMap, ref ArrayList additionalTables, ref ArrayList additionalConditions)
        {
            IClassMap classMap;
            string columnName = null;
            string orderBy = null;
            string sOrderBy = null;
			IPropertyMap foundPropertyMap;
			foreach (string token in Tokens)
            {
                string strToken = token;
                string sToken = Strings.LCase(strToken);
                if (sToken == ",")
                {
                }
                else if (sToken == "asc" || sToken == "ascending")
                {
                    Descending = false;
                }
                else if (sToken == "desc" || sToken == "descending")
                {
                    Descending = true;
                }
                else
                {
                    if (Strings.Len(sOrderBy) > 0)
                        sOrderBy += ", ";
                    // classMap goes by ref, so it is reset to the main class for each token;
                    // otherwise a path would start from whatever the previous call left in it.
                    classMap = mainClassMap;
                    foundPropertyMap = TraverseProperties(strToken, domainMap, mainClassMap, ref classMap, ref columnName, ref additionalTables, ref additionalConditions);
                    sOrderBy += columnName;
                }
            }
            // Example: tokens Name, desc, Age give " Order By a, b Desc", where a and b are the
            // column names written back, because the last direction token applies to the whole
            // list; with no column tokens the result stays null.
            if (Strings.Len(sOrderBy) > 0)
            {
                orderBy = " Order By " + sOrderBy;
                if (Descending)
                    orderBy += " Desc";
                else
                    orderBy += " Asc";
            }
            return orderBy;
        }
    }

}
