/*
 * Supplies DB2 type rules to the generic BDP source-to-tables mapping. CompareTypes checks a
 * column map's DbType, and for some types its Scale, Precision or Size, against a source type
 * name, and GetDbType chooses a DbType for a name. Unlike the Access variant, it has no boolean or
 * decimal case, so such names fall to the defaults. The key and auto-increment hooks report
 * nothing.
 */
namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;
    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    public class SourceToTablesBdpDB2 : SourceToTablesBdpGeneric
    {
        #region Abstract functions

        /// <summary>
        /// Returns null for every table, so no foreign key data is read through the connection.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return null;
        }

        /// <summary>
        /// Leaves isForKey, primKeyTable, primKeyCol and forKeyName as the caller passed them.
        /// </summary>
        public override void CheckIfForeignKey(string colName, ITableMap tableMap, object resultForKey, ref bool isForKey, ref string primKeyTable, ref string primKeyCol, ref string forKeyName)
        {
            
        }

        /// <summary>
        /// Returns null for every table without using the connection.
        /// </summary>
        public override object GetAutoIncreaserInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return null;
        }

        /// <summary>
        /// Empty body: isAutoInc, incSeed and incInc keep the caller's values.
        /// </summary>
        public override void CheckIfAutoIncreaser(string colName, ITableMap tableMap, object resultAutoInc, ref bool isAutoInc, ref long incSeed, ref long incInc)
        {            
        }

        #endregion

        #region Protected

        /// <summary>
        /// Returns whether the column map's DbType fits the source type name. Names without a case
        /// return false, so a column whose type has no case here never compares equal.
        /// </summary>
        protected override bool CompareTypes(string colTypeName, IColumnMap columnMap)
        {
            switch (colTypeName)
            {
                case DB2Constants.DBTYPE_BINARY:
                    return columnMap.DbType == DbType.Binary;
                // Either byte kind passes here, while the I1 case accepts only SByte.
                case DB2Constants.DBTYPE_UI1:
                    return columnMap.DbType == DbType.Byte || columnMap.DbType == DbType.SByte;
                // Matches Double or Decimal with Scale exactly 4 and Precision at least 19.
                // Decimal(19,4) is true, and Decimal(18,4) or Decimal(19,2) is false.
                case DB2Constants.DBTYPE_CURR:
                    return ((columnMap.DbType == DbType.Double || columnMap.DbType == DbType.Decimal) && columnMap.Scale == 4 && columnMap.Precision >= 19);
                case DB2Constants.DBTYPE_GUID:
                    return columnMap.DbType == DbType.Guid;
                case DB2Constants.DBTYPE_R8:
                    return columnMap.DbType == DbType.Double;
                case DB2Constants.DBTYPE_R4:
                    return columnMap.DbType == DbType.Single;
                // Signed and unsigned kinds of the same width both match, as in the I2 and I8
                // cases.
                case DB2Constants.DBTYPE_I4:
                    return columnMap.DbType == DbType.Int32 || columnMap.DbType == DbType.UInt32;
                case DB2Constants.DBTYPE_I2:
                    return columnMap.DbType == DbType.Int16 || columnMap.DbType == DbType.UInt16;
                case DB2Constants.DBTYPE_I1:
                    return columnMap.DbType == DbType.SByte;
                case DB2Constants.DBTYPE_I8:
                    return columnMap.DbType == DbType.Int64 || columnMap.DbType == DbType.UInt64;
                case DB2Constants.DBTYPE_WVARCHAR:
                    return (columnMap.DbType == DbType.String || columnMap.DbType == DbType.StringFixedLength);
                // Requires a Size strictly above 256: Size 257 matches and Size 256 does not. The
                // Access rule does accept 256.
                case DB2Constants.DBTYPE_LONGVARCHAR:
                    return (columnMap.DbType == DbType.String || columnMap.DbType == DbType.StringFixedLength) && columnMap.Size > 256;
                case DB2Constants.DBTYPE_LONGVARBINARY:
                    return (columnMap.DbType == DbType.Binary);
                case DB2Constants.DBTYPE_DATE:
                    return columnMap.DbType == DbType.DateTime;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Picks a DbType from the type name alone. columnMap is unused, and unknown names yield
        /// String.
        /// </summary>
        protected override DbType GetDbType(string colTypeName, IColumnMap columnMap)
        {
            switch (colTypeName)
            {
                case DB2Constants.DBTYPE_BINARY:
                    return DbType.Binary;
                case DB2Constants.DBTYPE_UI1:
                    return DbType.Byte;
                case DB2Constants.DBTYPE_CURR:
                    return DbType.Currency;
                case DB2Constants.DBTYPE_GUID:
                    return DbType.Guid;
                case DB2Constants.DBTYPE_R8:
                    return DbType.Double;
                case DB2Constants.DBTYPE_R4:
                    return DbType.Single;
                case DB2Constants.DBTYPE_I4:
                    return DbType.Int32;
                case DB2Constants.DBTYPE_I2:
                    return DbType.Int16;
                case DB2Constants.DBTYPE_I1:
                    return DbType.SByte;
                case DB2Constants.DBTYPE_I8:
                    return DbType.Int64;
                // Both string type names give String, so the Size test made in CompareTypes does
                // not change the result.
                case DB2Constants.DBTYPE_WVARCHAR:
                    return DbType.String;
                case DB2Constants.DBTYPE_LONGVARCHAR:
                    return DbType.String;
                case DB2Constants.DBTYPE_LONGVARBINARY:
                    return DbType.Binary;
                case DB2Constants.DBTYPE_DATE:
                    return DbType.DateTime;
                // Because of the String fallback, the result alone cannot show whether a name was
                // recognised.
                default:
                    return DbType.String;
            }
        }

        #endregion

    }
}
