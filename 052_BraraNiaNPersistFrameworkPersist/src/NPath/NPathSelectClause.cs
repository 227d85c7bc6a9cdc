/*
 * Parses a whole NPath select statement and builds the SQL select from it. Parse walks the tokens
 * once, keeping select-list items in Tokens and passing the from, where and order by tokens to
 * newly created sub-clause objects. ToSql asks the from clause for the main class map and builds
 * the column list by expanding "*", resolving property paths, and appending identity and type
 * columns. It then renders the order by, where and from clauses in an order that lets the tables
 * and conditions gathered by property paths reach the clauses that print them.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public class NPathSelectClause : NPathClause, INPathSelectClause
    {

        /// <summary>
        /// Holds only select-list items; commas and modifier keywords are removed by Parse and
        /// recorded in the flags instead.
        /// </summary>
        private ArrayList m_Tokens;
        private INPathFromClause m_NPathFromClause;
        private INPathWhereClause m_NPathWhereClause;
        private INPathOrderByClause m_NPathOrderByClause;
		private bool m_Distinct;
		private bool m_HasTop;
		private long m_Top;
		private bool m_Percent;
		private bool m_WithTies;

        public NPathSelectClause(string NPath)
        {
            m_Tokens = new ArrayList();
            // The text is split by the inherited Tokenize and parsed at once, so a malformed
            // statement throws from the constructor.
            Parse(Tokenize(NPath));
        }

        public NPathSelectClause(ArrayList tokens)
        {
            m_Tokens = new ArrayList();
            Parse(tokens);
        }

        public virtual INPathFromClause NPathFromClause
        {
            get { return m_NPathFromClause; }
            set { m_NPathFromClause = value; }
        }
        public virtual INPathWhereClause NPathWhereClause
        {
            get { return m_NPathWhereClause; }
            set { m_NPathWhereClause = value; }
        }
        public virtual INPathOrderByClause NPathOrderByClause
        {
            get { return m_NPathOrderByClause; }
            set { m_NPathOrderByClause = value; }
        }
        public virtual ArrayList Tokens
        {
            get { return m_Tokens; }
            set { m_Tokens = value; }
        }
        public virtual bool Distinct
        {
			get { return m_Distinct; }
			set { m_Distinct = value; }
        }
        public virtual bool HasTop
        {
			get { return m_HasTop; }
			set { m_HasTop = value; }
        }
        public virtual long Top
        {
			get { return m_Top; }
			set { m_Top = value; }
        }
        public virtual bool Percent
        {
			get { return m_Percent; }
			set { m_Percent = value; }
        }
        public virtual bool WithTies
        {
			get { return m_WithTies; }
			set { m_WithTies = value; }
        }

        public virtual void Parse(ArrayList tokens)
        {
			ArrayList fromTokens = new ArrayList();
			ArrayList orderByTokens = new ArrayList();
			ArrayList whereTokens = new ArrayList();
			// state 0 is before select, 1 the select list, 2 from, 3 where and 4 order by; section
			// keywords only switch state and are never stored.
			long state = 0;
			// previous holds the prior token of any kind, so "by", "ties" and a number after "top"
			// take effect only directly after their keyword.
			string previous = null;
			foreach (string token in tokens)
            {
				string strToken = token;
				string sToken = Strings.LCase(strToken);
				if (sToken == "select") {
					state = 1;
				} else {
					// Any token before the first select throws; a later select moves parsing back
					// to the select list.
					if (state <= 0)
						throw new NPathException("NPath select statement must begin with the select keyword!");
					if (sToken == "from") {
						state = 2;
					} else if (sToken == "where") {
						state = 3;
					} else if (sToken == "order") {
					} else if (sToken == "by") {
						// "order" by itself does nothing; "by" moves to state 4 only directly
						// after it, and a stray "by" is dropped in every section.
						if (Strings.LCase(previous) == "order")
							state = 4;
					} else {
		                switch (state)
		                {
		                    case 1:
		                        {
		                            // Modifier words match without regard to case and are not
		                            // stored: distinct and all set Distinct, top waits for its
		                            // number, percent sets Percent, and with followed by ties sets
		                            // WithTies.
		                            string sStr = Strings.LCase(strToken);
		                            if (sStr == ",")
		                            {
		                            }
		                            else if (sStr == "distinct")
		                            {
		                                Distinct = true;
		                            }
		                            else if (sStr == "all")
		                            {
		                                Distinct = false;
		                            }
		                            else if (sStr == "top")
									{
									}
									else if (sStr == "percent")
									{
										Percent = true;
									}
									else if (sStr == "with")
									{
									}
									else if (sStr == "ties")
									{
										if (Strings.LCase(previous) == "with")
											WithTies = true;
									}
									else if (Information.IsNumeric(strToken))
									{
		                                // Example: select top 10 percent gives HasTop true, Top 10
		                                // and Percent true; a number that does not follow top is
		                                // dropped.
		                                if (Strings.LCase(previous) == "top")
		                                {
		                                    HasTop = true;
		                                    Top = Conversions.ToLong(strToken);
		                                }
									}
									else
									{
										// Anything else, such as a property path or *, is kept for
										// ToSql.
										Tokens.Add(strToken);
									}
									break;
								}
							case 2:
								fromTokens.Add(strToken);
								break;
							case 3:
								whereTokens.Add(strToken);
								break;
							case 4:
								orderByTokens.Add(strToken);
								break;
							default:
								throw new NPathException("NPath unexpected token: '" + strToken + "'!");
						}
					}
				}
				previous = strToken;
			}
			// All three sub-clauses are created even when their section is absent, with empty
			// token lists, so ToSql can call each of them.
			NPathFromClause = new NPathFromClause(fromTokens);
            NPathWhereClause = new NPathWhereClause(whereTokens);
            NPathOrderByClause = new NPathOrderByClause(orderByTokens);
        }

        public virtual string ToSql(IDomainMap domainMap)
        {
            // The property-to-column map is filled by the other overload and then discarded.
            Hashtable propertyColumnMap = new Hashtable();
            return ToSql(domainMap, ref propertyColumnMap);
        }

		public virtual string ToSql(IDomainMap domainMap, ref System.Collections.Hashtable propertyColumnMap)
		{
            ArrayList additionalTables = new ArrayList();
            ArrayList additionalConditions;
			additionalConditions = new ArrayList();
			// Every column, identity and type lookup below is based on the main class chosen by
			// the from clause.
			IClassMap mainClassMap = NPathFromClause.GetMainClassMap(domainMap);
			if (mainClassMap == null)
				throw new NPathException("Main class map not found!");
			// Lets the identity pass skip properties that are already selected.
			ArrayList processedPropertyMaps = new ArrayList();
			string columnNamePart = null;
			string token;
			string schema;
			string sourceTableName;
			IClassMap classMap;
			IPropertyMap temp_IPropertyMap;
			IColumnMap columnMap;
			string columnName = null;
			foreach (string token_loopVariable in Tokens)
			{
				token = token_loopVariable;
				switch ( token)
				{
					// Matches only the exact token * and expands to non-collection properties with
					// no reference type that are stored in the main class's own table and have a
					// column. Example: schema dbo, table Person, properties Id and Name give
					// [dbo].[Person].[Id], [dbo].[Person].[Name]; with no schema the prefix is
					// omitted.
					case "*":
						sourceTableName = "[" + mainClassMap.GetTableMap().Name + "]";
						schema = mainClassMap.GetTableMap().SourceMap.Schema;
						if (Strings.Len(schema) > 0)
							schema = "[" + schema + "].";
						foreach (IPropertyMap temp_IPropertyMap_loopVariable in mainClassMap.GetAllPropertyMaps())
						{
							temp_IPropertyMap = temp_IPropertyMap_loopVariable;
							if (temp_IPropertyMap.ReferenceType == ReferenceTypeEnum.None)
							{
								if (!temp_IPropertyMap.IsCollection)
								{
									if (temp_IPropertyMap.GetTableMap() == temp_IPropertyMap.ClassMap.GetTableMap())
									{
										if (Strings.Len(temp_IPropertyMap.Column) > 0)
										{
											if (Strings.Len(columnNamePart) > 0)
												columnNamePart = columnNamePart + ", ";
											propertyColumnMap[temp_IPropertyMap.Name] = temp_IPropertyMap.Column;
											processedPropertyMaps.Add(temp_IPropertyMap);
											columnNamePart = columnNamePart + schema + sourceTableName + ".[" + temp_IPropertyMap.Column + "]";
										}
									}
								}
							}
						}
						break;
					default:
						if (Strings.Len(columnNamePart) > 0)
							columnNamePart = columnNamePart + ", ";
						// classMap is passed by ref, so it restarts at the main class for each
						// token.
						classMap = mainClassMap;
						IPropertyMap foundPropertyMap = TraverseProperties(token, domainMap, mainClassMap, ref classMap, ref columnName, ref additionalTables, ref additionalConditions);
						columnMap = foundPropertyMap.GetColumnMap();
						// A path whose property has no column map throws instead of emitting an
						// empty column.
						if (columnMap == null)
							throw new NPathException("Column '" + foundPropertyMap.Column + "' not found!");
						columnNamePart = columnNamePart + columnName;
						// Keyed by property name, so two tokens that end in the same property name
						// keep the column of the later one.
						propertyColumnMap[foundPropertyMap.Name] = columnMap.Name;
						processedPropertyMaps.Add(foundPropertyMap);
						break;
				}
			}
			// Identity columns that are not yet in the list are appended so that every row carries
			// them; in the * example Id is already processed and is not repeated.
			foreach (IPropertyMap temp_IPropertyMap_loopVariable in mainClassMap.GetIdentityPropertyMaps())
			{
				temp_IPropertyMap = temp_IPropertyMap_loopVariable;
				if (!processedPropertyMaps.Contains(temp_IPropertyMap))
				{
					if (Strings.Len(columnNamePart) > 0)
						columnNamePart = columnNamePart + ", ";
					columnMap = temp_IPropertyMap.GetColumnMap();
					if (columnMap == null)
						throw new NPathException("Column '" + temp_IPropertyMap.Column + "' not found!");
					schema = columnMap.TableMap.SourceMap.Schema;
					if (Strings.Len(schema) > 0)
						schema = "[" + schema + "].";
					columnNamePart = columnNamePart + schema + "[" + columnMap.TableMap.Name + "].[" + columnMap.Name + "]";
					processedPropertyMaps.Add(temp_IPropertyMap);
				}
			}
			// The type column, when the class maps one, is always appended last.
			columnMap = mainClassMap.GetTypeColumnMap();
			if (columnMap != null)
			{
				if (Strings.Len(columnNamePart) > 0)
					columnNamePart = columnNamePart + ", ";
				schema = columnMap.TableMap.SourceMap.Schema;
				if (Strings.Len(schema) > 0)
					schema = "[" + schema + "].";
				columnNamePart = columnNamePart + schema + "[" + columnMap.TableMap.Name + "].[" + columnMap.Name + "]";
			}
			string selectSql = "Select ";
			if (Distinct)
				selectSql += "Distinct ";
			// Percent and With Ties are emitted only inside this branch, so they are ignored when
			// no count was given.
			if (HasTop)
			{
				selectSql += "Top " + Conversions.ToString(Top) + " ";
				if (Percent)
					selectSql += "Percent ";
				if (WithTies)
					selectSql += "With Ties ";
			}
			// Order matters: order by and where run first because their property paths can add to
			// additionalTables and additionalConditions, and where prints every condition gathered
			// so far, including its own. From runs last so that it includes every extra table;
			// swapping these calls would drop joins or conditions.
			string orderBySql = NPathOrderByClause.ToSql(domainMap, mainClassMap, ref additionalTables, ref additionalConditions);
            string whereSql = NPathWhereClause.ToSql(domainMap, mainClassMap, ref additionalTables, additionalConditions);
			string fromSql = NPathFromClause.ToSql(domainMap, mainClassMap, additionalTables);
			// The sub-clause strings are appended as they are; an empty where or order by returns
			// null, which adds nothing.
			selectSql += columnNamePart;
			selectSql += fromSql;
			selectSql += whereSql;
			selectSql += orderBySql;
			return selectSql;
		}

    }

}
