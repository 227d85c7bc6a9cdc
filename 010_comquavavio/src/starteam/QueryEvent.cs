/*
 * Event whose source is the QueryInfo it concerns; ToString shows that query's type display name
 * and query name.
 */
using System;

namespace com.quavavio.starteam
{
	public class QueryEvent:java.util.EventObject
	{
		internal QueryEvent(QueryInfo query):base(query)
		{
		}
		public virtual QueryInfo getQuery()
		{
			return (QueryInfo) getSource();
		}
		public override System.String ToString()
		{
			QueryInfo info = getQuery();
			Type type = info.getType();
			return "QueryEvent(" + type.getDisplayName() + ", \"" + info.getName() + "\")";
		}
	}
}
