using System;
using System.Collections;
using System.Text;
using Microsoft.VisualBasic;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public abstract class NPathClause : INPathClause
    {

        private const string OperatorChars = "(),=<>!*";

        /// <summary>
        /// Splits an NPath string into tokens: words and property paths ("Customer.Name") by white
        /// space, the operators ( ) , = &lt; &gt; &lt;&gt; &lt;= &gt;= =&lt; =&gt; ! * on their own, and quoted
        /// literals ('it''s' or "text") as one token without their quotes.
        /// </summary>
        public virtual ArrayList Tokenize(string str)
        {
            ArrayList tokens = new ArrayList();
            StringBuilder word = new StringBuilder();
            int i = 0;
            int length = Strings.Len(str);
            while (i < length)
            {
                char c = str[i];
                if (char.IsWhiteSpace(c))
                {
                    AddWord(tokens, word);
                    i++;
                }
                else if (c == '\'' || c == '"')
                {
                    AddWord(tokens, word);
                    StringBuilder literal = new StringBuilder();
                    i++;
                    bool closed = false;
                    while (i < length)
                    {
                        if (str[i] == c)
                        {
                            if (i + 1 < length && str[i + 1] == c)
                            {
                                literal.Append(c);
                                i += 2;
                                continue;
                            }
                            closed = true;
                            i++;
                            break;
                        }
                        literal.Append(str[i]);
                        i++;
                    }
                    if (!closed)
                        throw new NPathException("NPath unterminated string: " + c + literal.ToString());
                    tokens.Add(literal.ToString());
                }
                else if (OperatorChars.IndexOf(c) >= 0)
                {
                    AddWord(tokens, word);
                    string op = c.ToString();
                    if (i + 1 < length)
                    {
                        string two = str.Substring(i, 2);
                        if (two == "<>" || two == "<=" || two == ">=" || two == "=<" || two == "=>")
                            op = two;
                    }
                    tokens.Add(op);
                    i += op.Length;
                }
                else
                {
                    word.Append(c);
                    i++;
                }
            }
            AddWord(tokens, word);
            return tokens;
        }

        private static void AddWord(ArrayList tokens, StringBuilder word)
        {
            if (word.Length > 0)
            {
                tokens.Add(word.ToString());
                word.Length = 0;
            }
        }

        /// <summary>
        /// Follows a property path ("Order.Customer.Name") from mainClassMap. Each reference on the
        /// way adds the referenced class's table to additionalTables and its join condition to
        /// additionalConditions. Returns the last property; classMap is set to the class that
        /// holds it and columnName to its qualified column ([schema].[table].[column]).
        /// </summary>
        public virtual IPropertyMap TraverseProperties(string token, IDomainMap domainMap, IClassMap mainClassMap, ref IClassMap classMap, ref string columnName, ref ArrayList additionalTables, ref ArrayList additionalConditions)
        {
            string[] parts = token.Split('.');
            int start = 0;
            classMap = mainClassMap;
            if (parts.Length > 1 && string.Compare(parts[0], mainClassMap.Name, true) == 0 && mainClassMap.GetPropertyMap(parts[0]) == null)
                start = 1;
            IPropertyMap propertyMap = null;
            for (int i = start; i < parts.Length; i++)
            {
                propertyMap = classMap.GetPropertyMap(parts[i]);
                if (propertyMap == null)
                    throw new NPathException("Property '" + parts[i] + "' not found in class '" + classMap.Name + "'!");
                if (i < parts.Length - 1)
                {
                    if (propertyMap.ReferenceType == ReferenceTypeEnum.None || propertyMap.IsCollection)
                        throw new NPathException("Property '" + parts[i] + "' in class '" + classMap.Name + "' is not a single reference!");
                    IClassMap refClassMap = propertyMap.GetReferencedClassMap();
                    if (refClassMap == null)
                        throw new NPathException("Class '" + propertyMap.DataType + "' referenced by property '" + parts[i] + "' not found!");
                    AddJoin(propertyMap, refClassMap, mainClassMap, additionalTables, additionalConditions);
                    classMap = refClassMap;
                }
            }
            IColumnMap columnMap = propertyMap.GetColumnMap();
            if (columnMap != null)
                columnName = GetColumnName(columnMap);
            else
                columnName = null;
            return propertyMap;
        }

        private void AddJoin(IPropertyMap propertyMap, IClassMap refClassMap, IClassMap mainClassMap, ArrayList additionalTables, ArrayList additionalConditions)
        {
            ITableMap refTableMap = refClassMap.GetTableMap();
            if (refTableMap == null)
                throw new NPathException("Table of class '" + refClassMap.Name + "' not found!");
            if (refTableMap != mainClassMap.GetTableMap() && !additionalTables.Contains(refTableMap))
                additionalTables.Add(refTableMap);
            ArrayList foreignKeys = propertyMap.GetAllColumnMaps();
            ArrayList identities = refClassMap.GetIdentityPropertyMaps();
            if (foreignKeys.Count == 0 || foreignKeys.Count != identities.Count)
                throw new NPathException("Columns of reference '" + propertyMap.Name + "' do not match the identity of class '" + refClassMap.Name + "'!");
            for (int i = 0; i < foreignKeys.Count; i++)
            {
                IColumnMap idColumnMap = ((IPropertyMap) identities[i]).GetColumnMap();
                if (idColumnMap == null)
                    throw new NPathException("Identity column of class '" + refClassMap.Name + "' not found!");
                string condition = GetColumnName((IColumnMap) foreignKeys[i]) + " = " + GetColumnName(idColumnMap);
                if (!additionalConditions.Contains(condition))
                    additionalConditions.Add(condition);
            }
        }

        /// <summary>[schema].[table], or [table] when the source map names no schema.</summary>
        protected virtual string GetTableName(ITableMap tableMap)
        {
            string schema = tableMap.SourceMap == null ? null : tableMap.SourceMap.Schema;
            if (Strings.Len(schema) > 0)
                schema = "[" + schema + "].";
            return schema + "[" + tableMap.Name + "]";
        }

        protected virtual string GetColumnName(IColumnMap columnMap)
        {
            return GetTableName(columnMap.TableMap) + ".[" + columnMap.Name + "]";
        }
    }

}
