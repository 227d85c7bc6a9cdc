namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Builds the table and column maps that the class maps of a domain need, in the source map of
    /// a target domain: a table for each class table, a column for each property column, the
    /// identity columns as primary key and the reference columns as foreign keys.
    /// </summary>
    public class ClassesToTables
    {
        public ClassesToTables()
        {
        }

        /// <summary>
        /// classDomainMap holds the classes; the tables go to targetDomainMap's source map (a new
        /// one is made when it has none). With generateKeys, primary and foreign keys are marked.
        /// </summary>
        public virtual void GenerateTablesForClasses(IDomainMap classDomainMap, IDomainMap targetDomainMap, bool generateKeys)
        {
            ISourceMap sourceMap = targetDomainMap.GetSourceMap();
            if (sourceMap == null)
            {
                // A domain named "Shop" gets a new source map "ShopSource", and the domain's
                // Source names it.
                sourceMap = new SourceMap();
                sourceMap.Name = targetDomainMap.Name + "Source";
                sourceMap.DomainMap = targetDomainMap;
                targetDomainMap.Source = sourceMap.Name;
            }
            foreach (IClassMap classMap in classDomainMap.ClassMaps)
            {
                ITableMap tableMap = this.EnsureTable(sourceMap, this.GetTableName(classMap));
                // Classes with no table of their own or inherited are skipped.
                if (tableMap == null)
                {
                    continue;
                }
                foreach (IPropertyMap propertyMap in classMap.PropertyMaps)
                {
                    this.GenerateColumnsForProperty(sourceMap, classMap, tableMap, propertyMap, generateKeys);
                }
                if (classMap.TypeColumn != null && classMap.TypeColumn.Length > 0)
                {
                    // The type column is reused when present and always typed String.
                    IColumnMap typeColumn = this.EnsureColumn(tableMap, classMap.TypeColumn);
                    typeColumn.DataType = DbType.String;
                }
            }
        }

        protected virtual void GenerateColumnsForProperty(ISourceMap sourceMap, IClassMap classMap, ITableMap classTable, IPropertyMap propertyMap, bool generateKeys)
        {
            if (propertyMap.IsCollection && propertyMap.ReferenceType != ReferenceTypeEnum.ManyMany)
            {
                // The columns of a one-many collection belong to the other end's table.
                return;
            }
            // A property may keep its columns in a table of its own; otherwise the class table is
            // used.
            ITableMap tableMap = classTable;
            if (propertyMap.Table != null && propertyMap.Table.Length > 0)
            {
                tableMap = this.EnsureTable(sourceMap, propertyMap.Table);
            }
            ArrayList columns = new ArrayList();
            if (propertyMap.Column != null && propertyMap.Column.Length > 0)
            {
                columns.Add(propertyMap.Column);
            }
            // Main column first, then the additional ones. This order pairs them with the
            // referenced identities.
            columns.AddRange(propertyMap.AdditionalColumns);
            IClassMap refClassMap = propertyMap.ReferenceType == ReferenceTypeEnum.None ? null : propertyMap.GetReferencedClassMap();
            ArrayList refIdentities = refClassMap == null ? new ArrayList() : refClassMap.GetIdentityPropertyMaps();
            for (int i = 0; i < columns.Count; i++)
            {
                IColumnMap columnMap = this.EnsureColumn(tableMap, (string) columns[i]);
                if (refClassMap == null)
                {
                    columnMap.DataType = GetDbType(propertyMap.DataType);
                    // Identity columns of plain properties may not be null; others may.
                    columnMap.AllowNulls = !propertyMap.IsIdentity;
                }
                else if (i < refIdentities.Count)
                {
                    // The i-th column takes the type of the referenced class's i-th identity.
                    // Columns A, B against identities Id1, Id2 pair A with Id1 and B with Id2.
                    // Columns beyond the identities get no type here.
                    IPropertyMap refIdentity = (IPropertyMap) refIdentities[i];
                    columnMap.DataType = GetDbType(refIdentity.DataType);
                    if (generateKeys)
                    {
                        columnMap.IsForeignKey = true;
                        columnMap.PrimaryKeyTable = this.GetTableName(refClassMap);
                        columnMap.PrimaryKeyColumn = refIdentity.Column;
                    }
                }
                // Only columns in the class's own table become primary key columns.
                if (generateKeys && propertyMap.IsIdentity && tableMap == classTable)
                {
                    columnMap.IsPrimaryKey = true;
                    columnMap.AllowNulls = false;
                }
            }
            if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyMany && propertyMap.IdColumn != null && propertyMap.IdColumn.Length > 0)
            {
                // The link table's column pointing back at the owner.
                IColumnMap idColumn = this.EnsureColumn(tableMap, propertyMap.IdColumn);
                ArrayList identities = classMap.GetIdentityPropertyMaps();
                if (identities.Count > 0)
                {
                    // Only the first identity of the owner is used for the link column.
                    IPropertyMap identity = (IPropertyMap) identities[0];
                    idColumn.DataType = GetDbType(identity.DataType);
                    if (generateKeys)
                    {
                        idColumn.IsForeignKey = true;
                        idColumn.PrimaryKeyTable = this.GetTableName(classMap);
                        idColumn.PrimaryKeyColumn = identity.Column;
                    }
                }
            }
        }

        /// <summary>
        /// The class's table; a subclass without one shares its superclass's.
        /// </summary>
        protected virtual string GetTableName(IClassMap classMap)
        {
            if (classMap.Table != null && classMap.Table.Length > 0)
            {
                return classMap.Table;
            }
            IClassMap superClass = classMap.GetInheritedClassMap();
            // Walks up the inheritance chain; null when no class on it names a table.
            return superClass == null ? null : this.GetTableName(superClass);
        }

        private ITableMap EnsureTable(ISourceMap sourceMap, string name)
        {
            // An empty name yields no table rather than one without a name.
            if (name == null || name.Length == 0)
            {
                return null;
            }
            // An existing table of that name is reused.
            ITableMap tableMap = sourceMap.GetTableMap(name);
            if (tableMap == null)
            {
                tableMap = new TableMap();
                tableMap.Name = name;
                tableMap.SourceMap = sourceMap;
            }
            return tableMap;
        }

        private IColumnMap EnsureColumn(ITableMap tableMap, string name)
        {
            IColumnMap columnMap = tableMap.GetColumnMap(name);
            if (columnMap == null)
            {
                columnMap = new ColumnMap();
                columnMap.Name = name;
                // New columns start nullable; key and identity columns are set otherwise by the
                // callers.
                columnMap.AllowNulls = true;
                columnMap.TableMap = tableMap;
            }
            return columnMap;
        }

        /// <summary>
        /// The DbType for a property's .NET type name ("Int32", "System.Int32", "Byte()").
        /// </summary>
        public static DbType GetDbType(string dataType)
        {
            string name = dataType == null ? "" : dataType;
            if (name.StartsWith("System."))
            {
                // Strips the 7-character "System." prefix, so "System.Int32" becomes "Int32".
                name = name.Substring(7);
            }
            // Names match case-sensitively, so "int32" maps to String.
            switch (name)
            {
                case "Boolean":
                    return DbType.Boolean;
                case "Byte":
                    return DbType.Byte;
                case "SByte":
                    return DbType.SByte;
                case "Int16":
                    return DbType.Int16;
                case "UInt16":
                    return DbType.UInt16;
                case "Int32":
                    return DbType.Int32;
                case "UInt32":
                    return DbType.UInt32;
                case "Int64":
                    return DbType.Int64;
                case "UInt64":
                    return DbType.UInt64;
                case "Single":
                    return DbType.Single;
                case "Double":
                    return DbType.Double;
                case "Decimal":
                    return DbType.Decimal;
                case "DateTime":
                    return DbType.DateTime;
                case "Guid":
                    return DbType.Guid;
                // Both the VB and C# spellings of a byte array.
                case "Byte()":
                case "Byte[]":
                    return DbType.Binary;
                // Any other name, including null or empty, maps to String.
                default:
                    return DbType.String;
            }
        }
    }
}
