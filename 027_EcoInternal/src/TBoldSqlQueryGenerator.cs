using System;
using Elrevia.Delphi;
using Eco.Persistence.Configuration;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
	/// <summary>
	/// Builds the SQL of a resolved node tree, bottom-up: each node gets a WCF (a condition or
	/// value) or a query (a set of objects). Members become columns of their objects' aliases,
	/// single links joins, multi links correlated subqueries; constants become parameters; each
	/// operation hands the results of its arguments to its symbol.
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlQueryGenerator")]
	public class TBoldSqlQueryGenerator : TBoldSqlNodeVisitor
	{
		private readonly TBoldSQLNameSpace fNameSpace;
		private readonly SqlDatabaseConfig fConfig;

		public TBoldSqlQueryGenerator(TBoldSQLNameSpace NameSpace, SqlDatabaseConfig Config)
		{
			fNameSpace = NameSpace;
			fConfig = Config;
		}

		protected internal override void VisitTBoldSqlListCoercion(TBoldSqlListCoercion N)
		{
			N.Child.AcceptVisitor(this);
			N.CopyAliasReferences(N.Child);
			if (N.Child.HasQuery)
				N.Query = N.Child.RelinquishQuery();
			else
				N.WCF = N.Child.RelinquishWCF();
		}

		protected internal override void VisitTBoldSqlOperation(TBoldSqlOperation N)
		{
			// An iteration is built in VisitTBoldSqlIteration, which its AcceptVisitor calls next.
			if (N is TBoldSqlIteration)
				return;
			N.Args.TraverseList(this);
			N.Symbol.BuildWCFOrQuery(N, fNameSpace);
		}

		protected internal override void VisitTBoldSqlIteration(TBoldSqlIteration N)
		{
			TBoldSqlNode source = N.Args[0];
			source.AcceptVisitor(this);
			// The loop variable ranges over the objects of the collection: it takes over the
			// collection's query (and its aliases), and the body is built against it.
			TBoldSqlVariableBinding loopVar = N.LoopVar;
			loopVar.IsLoopVar = true;
			if (loopVar.ObjectMapper == null)
				loopVar.ObjectMapper = source.ObjectMapper;
			if (!source.HasQuery)
				throw new NotSupportedException(string.Format("The collection of {0} cannot be evaluated in the database", N.OperationName));
			loopVar.CopyAliasReferences(source);
			loopVar.Query = source.RelinquishQuery();
			for (int i = 1; i < N.Args.Count; i++)
				N.Args[i].AcceptVisitor(this);
			N.Symbol.BuildWCFOrQuery(N, fNameSpace);
		}

		protected internal override void VisitTBoldSqlMember(TBoldSqlMember N)
		{
			TBoldSqlNode owner = N.MemberOf;
			owner.AcceptVisitor(this);
			TBoldMemberPersistenceMapper mapper = N.MemberMapper;
			TBoldSQLQuery ownerQuery = owner.Query;
			if (mapper is TBoldNonEmbeddedLinkDefaultMapper)
			{
				BuildMultiLink(N, (TBoldNonEmbeddedLinkDefaultMapper)mapper, owner, ownerQuery);
				return;
			}
			if (ownerQuery == null)
				throw new NotSupportedException(string.Format("The member {0} cannot be evaluated in the database", mapper.ExpressionName));
			TBoldSQLAliasReference ownerAlias = owner.AliasReferenceForAlias(mapper.Alias, ownerQuery, false);
			TBoldSQLColumnReference column = ownerAlias.GetColumnReference(mapper.ColumnReferences[0].Column.SqlName);
			if (mapper is TBoldEmbeddedSingleLinkDefaultMapper)
			{
				// The linked object's main alias joins the owner's query on the link column.
				TBoldSQLAliasReference otherAlias = N.AliasReferenceForAlias(N.ObjectMapper.MainAlias, ownerQuery, true);
				KeyImplementation otherKey = otherAlias.AliasDefinition.IdKey;
				ownerQuery.AddJoin(column, otherAlias.GetColumnReference(otherKey.KeyColumns[0].Column.SqlName));
			}
			else
				N.CopyAliasReferences(owner);
			N.WCF = new TBoldSQLWCFColumnRef(column);
		}

		/// <summary>
		/// A multi link: the objects at the other end, in a query of their own. The query is
		/// correlated with the owner's alias (a subquery of the owner's query), unless the owner
		/// is an external variable, whose query then becomes the link's.
		/// </summary>
		private void BuildMultiLink(TBoldSqlMember N, TBoldNonEmbeddedLinkDefaultMapper mapper, TBoldSqlNode owner, TBoldSQLQuery ownerQuery)
		{
			if (mapper.IsIndirect)
				throw new NotSupportedException(string.Format("The link {0} through a link class cannot be evaluated in the database", mapper.ExpressionName));
			TBoldEmbeddedSingleLinkDefaultMapper embedding = mapper.EmbeddingMapper();
			if (ownerQuery == null)
				throw new NotSupportedException(string.Format("The member {0} cannot be evaluated in the database", mapper.ExpressionName));
			TBoldSqlVariableReference ownerVariable = owner as TBoldSqlVariableReference;
			TBoldSQLAliasReference ownerAlias = owner.MainAliasRef(ownerQuery);
			KeyImplementation ownerKey = ownerAlias.AliasDefinition.IdKey;
			TBoldSQLQuery query;
			if (ownerVariable != null && ownerVariable.IsExternalVariable())
			{
				query = ownerVariable.VariableBinding.RelinquishQuery();
				N.Query = query;
				N.EnsureRetrievalOfMainColumns();
			}
			else
			{
				N.NewQuery(fNameSpace);
				query = N.Query;
			}
			TBoldSQLAliasReference linkAlias = N.AliasReferenceForAlias(embedding.Alias, query, false);
			query.AddJoin(linkAlias.GetColumnReference(embedding.ColumnReferences[0].Column.SqlName), ownerAlias.GetColumnReference(ownerKey.KeyColumns[0].Column.SqlName));
		}

		protected internal override void VisitTBoldSqlStrLiteral(TBoldSqlStrLiteral N)
		{
			N.WCF = new TBoldSQLWCFString(N.StrValue);
		}

		protected internal override void VisitTBoldSqlFloatLiteral(TBoldSqlFloatLiteral N)
		{
			N.WCF = new TBoldSQLWCFFloat(N.FloatValue);
		}

		protected internal override void VisitTBoldSqlIntLiteral(TBoldSqlIntLiteral N)
		{
			N.WCF = new TBoldSQLWCFInteger(N.IntValue);
		}

		protected internal override void VisitTBoldSqlEnumLiteral(TBoldSqlEnumLiteral N)
		{
			N.WCF = new TBoldSQLWCFInteger(N.Intvalue);
		}

		protected internal override void VisitTBoldSqlDateLiteral(TBoldSqlDateLiteral N)
		{
			N.WCF = new TBoldSQLWCFDate(N.DateValue);
		}

		protected internal override void VisitTBoldSqlTimeLiteral(TBoldSqlTimeLiteral N)
		{
			N.WCF = new TBoldSQLWCFTime(N.TimeValue);
		}

		protected internal override void VisitTBoldSqlVariableReference(TBoldSqlVariableReference N)
		{
			TBoldSqlVariableBinding binding = N.VariableBinding;
			N.CopyAliasReferences(binding);
			// A variable that holds a value (not objects) is a parameter of the query.
			if (binding.TopSortedIndex == -1 && binding.IsExternal)
				N.WCF = new TBoldSQLWCFVariable(binding);
		}
	}
}
