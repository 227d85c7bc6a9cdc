/*
 * Renders the where part of an NPath query. Parse keeps every token except commas. ToSql walks the
 * tokens in a two-state loop: it replaces property paths with column names, copies operators, and
 * quotes literal values by the type of the column resolved last. It then adds the conditions
 * collected by property paths.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using System.Data;
using System.Xml.Serialization;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{

    public class NPathWhereClause : NPathClause, INPathWhereClause
    {

        private ArrayList m_Tokens;

        public NPathWhereClause(ArrayList tokens)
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
        /// Appends to Tokens without clearing them, and drops commas.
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

        public virtual string ToSql(IDomainMap domainMap, IClassMap mainClassMap, ref ArrayList additionalTables, ArrayList additionalConditions)
        {
			IColumnMap columnMap = null;
			// Marks an open between, so that its inner "and" stays in state 1 instead of starting
			// a new condition.
			bool isString = false;
			// state 0 expects a property path or a bracket; state 1 expects the operators and
			// values that follow a path.
			long state = 0;
			string whereSql = null;
			string sWhereSql = null;
			string sAdditional = null;
			IClassMap classMap;
			string columnName = null;
			IPropertyMap foundPropertyMap;
			string sToken;
			string sStr;
			SourceTypeEnum sourceType;
			foreach (string token in Tokens)
            {
                string strToken = token;
                // Every token after the first gets a leading space, so the output is the tokens
                // joined by single spaces.
                if (Strings.Len(sWhereSql) > 0) sWhereSql += " ";
				switch (state)
				{
					case 0:
						isString = false;
						sToken=Strings.LCase(strToken);
						// "(" and "}" are copied in state 0; any other token there is treated as a
						// property path.
						if (sToken== "(" || sToken== "}") {
							sWhereSql += strToken;
						} else {
							classMap = mainClassMap;
							foundPropertyMap = TraverseProperties(strToken, domainMap, mainClassMap, ref classMap, ref columnName, ref additionalTables, ref additionalConditions);
							columnMap = foundPropertyMap.GetColumnMap();
							if (columnMap == null) throw new NPathException("Column '" + foundPropertyMap.Column + "' not found!");
							sWhereSql += columnName;
							state = 1;
						}
						break;
					case 1:
						sStr = Strings.LCase(strToken);
						// Example: Age between 1 and 5 and Name = x: between sets isString, the
						// first "and" clears it and stays in state 1, and the second "and" returns
						// to state 0 so that Name is resolved as a path.
						if (sStr == "and" || sStr == "or") {
							if (isString) {
								isString = false;
							} else {
								state = 0;
							}
						} else if (sStr == "!" || sStr == "not" || sStr == "<" || sStr == ">" || sStr == "=" || sStr == "<>" || sStr == "<=" || sStr == "=<" || sStr == ">=" || sStr == "=>" || sStr == "like" || sStr == "in" || sStr == "is" || sStr == "(" || sStr == ")" || sStr == ",") {
							isString = false;
						} else {
							if (sStr == "between") {
								isString = true;
							} else if (sStr == "null") {
								isString = false;
							} else {
								// Any other token is a literal value, quoted by the DataType of
								// the column resolved last; types not listed here, such as
								// numbers, go out unquoted.
								switch (columnMap.DataType) {
									case DbType.AnsiString:
									case DbType.String:
									case DbType.AnsiStringFixedLength:
									case DbType.StringFixedLength:
										
										// Single quotes inside the value are doubled, so O'Brien
										// becomes 'O''Brien'.
										strToken = "'" + (Strings.Replace(strToken, "'", "''", 1, -1
										, CompareMethod.Binary)) + "'";
                                        break;
									case DbType.Date:
									case DbType.DateTime:
									case DbType.Time:
										sourceType=columnMap.TableMap.SourceMap.SourceType;
										// For MSAccess sources, dates are wrapped in # instead of
										// quotes.
										if (sourceType==SourceTypeEnum.MSAccess) {
											strToken="#" + (Strings.Replace(strToken, "'", "''", 1, -1
											, CompareMethod.Binary)) + "#";
										} else {
											strToken = "'" + (Strings.Replace(strToken, "'", "''", 1, -1
										, CompareMethod.Binary)) + "'";
										}
                                        break;
								}
							}
						}
						sWhereSql += strToken;
						break;
				}
			}
			// Holds the conditions gathered by property paths in the order by clause and in this
			// clause, joined with And.
			foreach (string additional in additionalConditions) {
				if (Strings.Len(sAdditional) > 0) sAdditional += " And ";
				sAdditional += additional;
			}
			// The result is " Where (own) And (extra)", " Where (extra)", or null when both parts
			// are empty.
			if (Strings.Len(sWhereSql) > 0) {
				whereSql = " Where ("+sWhereSql + ")";
				if (Strings.Len(sAdditional) > 0) {
					whereSql += " And ("+sAdditional + ")";
				}
			} else if (Strings.Len(sAdditional) > 0) {
				whereSql = " Where ("+sAdditional + ")";
			}
			return whereSql;
		}

    }

}
