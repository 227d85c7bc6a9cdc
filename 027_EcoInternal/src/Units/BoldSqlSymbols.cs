/*
 * Builds SQL where-clause conditions that tie a node's main alias to a second node through its id
 * or join key. JoinNodesOnPrimaryKey picks one of three shapes. An external variable gives an
 * id-list test. Any other variable gives column equality over the join key. A non-variable node
 * gives an IN test against that node's query. FormatMessage loads a localized message by key and
 * fills its one placeholder for the exceptions thrown here.
 */
using System;
using System.Globalization;
using Eco.DataRepresentation;
using Eco.Persistence;

namespace Eco.Internal.Units
{
	public sealed class BoldSqlSymbols
	{
		internal static TBoldSqlWCF JoinNodesOnPrimaryKey (TBoldSqlNode PrimaryNode, TBoldSqlNode SecondaryNode)
		{
			TBoldSQLAliasReference primaryAlias = PrimaryNode.MainAliasRef (null);
			TBoldSqlWCF result;

			// Every branch reads the primary alias's id key, so an alias without one is rejected
			// before anything else.
			if (!primaryAlias.AliasDefinition.HasIdKey)
				throw new InvalidOperationException (FormatMessage ("Eco.Internal.BoldPMConsts:sAliasHasNoIdKey", primaryAlias.AliasName));

			// Only the first id-key column is used. The id-list and subquery branches therefore
			// reject composite keys.
			TBoldSQLColumnReference idColumn = primaryAlias.GetColumnReference (primaryAlias.AliasDefinition.IdKey.KeyColumns[0].Column.SqlName);
			TBoldSqlVariableReference variableRef = SecondaryNode as TBoldSqlVariableReference;

			if (variableRef != null)
			{
				if (variableRef.IsExternalVariable ())
				{
					object value = variableRef.VariableBinding.ExternalVarvalue;
					if (primaryAlias.AliasDefinition.IdKey.KeyColumns.Count != 1)
						throw new InvalidOperationException (FormatMessage ("Eco.Internal.BoldPMConsts:sAliasHasCompositeKey", primaryAlias.AliasName));

					ObjectIdList ids;
					// A single id is wrapped in a one-item list and null gives an empty list. Any
					// value of another type throws.
					if (value is ObjectIdList)
						ids = (ObjectIdList) value;
					else if (value is ObjectId)
						ids = new ObjectIdList ((ObjectId) value);
					else if (value == null)
						ids = new ObjectIdList ();
					else
						throw new ArgumentException (FormatMessage ("Eco.Internal.BoldPMConsts:sUnknownTypeOfExternalVarValue", value.GetType ().ToString ()));

					result = TBoldSQLWCFBinaryInfix.CreateWCFForIdList (idColumn, ids);
				}
				else
				{
					TBoldSQLAliasReference secondaryAlias = SecondaryNode.MainAliasRef (null);
					TKeyJoinPair joinPair = TKeyJoinPair.FindJoinKey (TKeyJoinPair.KeyJoinPairFactory.Instance, primaryAlias.AliasDefinition, secondaryAlias.AliasDefinition);

					result = new TBoldSQLWCFBinaryInfix (
						new TBoldSQLWCFColumnRef (primaryAlias.GetColumnReference (joinPair.Key1.KeyColumns[0].Column.SqlName)),
						new TBoldSQLWCFColumnRef (secondaryAlias.GetColumnReference (joinPair.Key2.KeyColumns[0].Column.SqlName)),
						"=");

					// Column 0 was joined above. Each further key column adds an equality joined
					// by AND, so keys (A,B) and (C,D) give (A = C) AND (B = D).
					for (int i = 1; i < joinPair.Key1.KeyColumns.Count; i++)
					{
						TBoldSqlWCF columnJoin = new TBoldSQLWCFBinaryInfix (
							new TBoldSQLWCFColumnRef (primaryAlias.GetColumnReference (joinPair.Key1.KeyColumns[i].Column.SqlName)),
							new TBoldSQLWCFColumnRef (secondaryAlias.GetColumnReference (joinPair.Key2.KeyColumns[i].Column.SqlName)),
							"=");
						result = new TBoldSQLWCFBinaryInfix (result, columnJoin, "AND");
					}
				}
			}
			else
			{
				if (primaryAlias.AliasDefinition.IdKey.KeyColumns.Count != 1)
					throw new InvalidOperationException (FormatMessage ("Eco.Internal.BoldPMConsts:sAliasHasCompositeKey", primaryAlias.AliasName));

				// The second node's query becomes the IN subquery. Its main alias is resolved
				// against that query and passed with it.
				TBoldSQLQuery query = SecondaryNode.RelinquishQuery ();
				result = new TBoldSQLWCFInQuery (new TBoldSQLWCFColumnRef (idColumn), query, SecondaryNode.MainAliasRef (query));
			}
			return result;
		}

		private static string FormatMessage (string resourceKey, object argument)
		{
			string message = Elrevia.Delphi.Units.System.LoadResString (typeof (BoldPMConsts), resourceKey);
			return string.Format (CultureInfo.CurrentCulture, message, new object[] { argument });
		}

		public static void TouchSymbols ()
		{
		}
	}
}
