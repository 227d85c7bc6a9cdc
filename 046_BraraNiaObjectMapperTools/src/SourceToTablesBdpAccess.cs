/*
 * Adapts the generic BDP source-to-tables mapping to an Access source by supplying its type rules.
 * CompareTypes tells whether a mapped column's DbType, and for some types its Scale, Precision or
 * Size, agrees with a source column type name. GetDbType picks a DbType for a type name. The
 * foreign-key and auto-increment hooks return null or leave their ref arguments untouched, so this
 * class gives no key or identity details.
 */
namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Data;

    using Elrevia.Data.Provider;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;

    public class SourceToTablesBdpAccess : SourceToTablesBdpGeneric
    {

        /// <summary>
        /// Returns null for every table without reading through the connection, so no foreign key
        /// data is gathered here.
        /// </summary>
        public override object GetForeignKeysInfo(IContext ctx, BdpConnection con, ITableMap tableMap)
        {
            return null;
        }

        /// <summary>
        /// Empty body: isForKey, primKeyTable, primKeyCol and forKeyName keep whatever values the
        /// caller passed in.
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
        /// Empty body: isAutoInc, incSeed and incInc stay as the caller set them.
        /// </summary>
        public override void CheckIfAutoIncreaser(string colName, ITableMap tableMap, object resultAutoInc, ref bool isAutoInc, ref long incSeed, ref long incInc)
        {
        }

        /// <summary>
        /// Returns true when the column map's DbType is one this source type name can hold. Several
        /// cases also test Scale, Precision or Size, and any type name without a case gives false.
        /// </summary>
        protected override bool CompareTypes(string colTypeName, IColumnMap columnMap)
        {
            switch (colTypeName)
            {
                // Besides Boolean, a Double or Decimal with no fractional digits and at least
                // three digits passes. Decimal with scale 0 and precision 3 is true; precision 2
                // is false, and scale 1 is false.
                case AccessConstants.DBTYPE_BOOL:
                    return columnMap.DbType == DbType.Boolean || ((columnMap.DbType == DbType.Double || columnMap.DbType == DbType.Decimal) && columnMap.Scale == 0 && columnMap.Precision >= 3);
                case AccessConstants.DBTYPE_BINARY:
                    return columnMap.DbType == DbType.Binary;
                // Accepts either byte kind, while the I1 case below accepts only SByte.
                case AccessConstants.DBTYPE_UI1:
                    return columnMap.DbType == DbType.Byte || columnMap.DbType == DbType.SByte;
                // Only Double or Decimal with exactly four fraction digits and a precision of 19
                // or more match. Decimal(19,4) is true, Decimal(19,2) is false and Decimal(18,4)
                // is false.
                case AccessConstants.DBTYPE_CURR:
                    return ((columnMap.DbType == DbType.Double || columnMap.DbType == DbType.Decimal) && columnMap.Scale == 4 && columnMap.Precision >= 19);
                case AccessConstants.DBTYPE_GUID:
                    return columnMap.DbType == DbType.Guid;
                case AccessConstants.DBTYPE_DECIMAL:
                    return columnMap.DbType == DbType.Decimal;
                case AccessConstants.DBTYPE_R8:
                    return columnMap.DbType == DbType.Double;
                case AccessConstants.DBTYPE_R4:
                    return columnMap.DbType == DbType.Single;
                // Signed and unsigned kinds of the same width both match, as in the I2 and I8
                // cases.
                case AccessConstants.DBTYPE_I4:
                    return columnMap.DbType == DbType.Int32 || columnMap.DbType == DbType.UInt32;
                case AccessConstants.DBTYPE_I2:
                    return columnMap.DbType == DbType.Int16 || columnMap.DbType == DbType.UInt16;
                case AccessConstants.DBTYPE_I1:
                    return columnMap.DbType == DbType.SByte;
                case AccessConstants.DBTYPE_I8:
                    return columnMap.DbType == DbType.Int64 || columnMap.DbType == DbType.UInt64;
                case AccessConstants.DBTYPE_WVARCHAR:
                    return (columnMap.DbType == DbType.String || columnMap.DbType == DbType.StringFixedLength);
                // Requires a Size of 256 or more: Size 256 matches and Size 255 does not. The
                // WVARCHAR case above has no size test.
                case AccessConstants.DBTYPE_LONGVARCHAR:
                    return (columnMap.DbType == DbType.String || columnMap.DbType == DbType.StringFixedLength) && columnMap.Size >= 256;
                case AccessConstants.DBTYPE_LONGVARBINARY:
                    return (columnMap.DbType == DbType.Binary);
                case AccessConstants.DBTYPE_DATE:
                    return columnMap.DbType == DbType.DateTime;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps a source type name to a DbType from the name alone. columnMap is not read, and
        /// unknown names fall back to String.
        /// </summary>
        protected override DbType GetDbType(string colTypeName, IColumnMap columnMap)
        {
            switch (colTypeName)
            {
                case AccessConstants.DBTYPE_BOOL:
                    return  DbType.Boolean;
                case AccessConstants.DBTYPE_BINARY:
                    return DbType.Binary;
                case AccessConstants.DBTYPE_UI1:
                    return DbType.Byte;
                case AccessConstants.DBTYPE_CURR:
                    return DbType.Currency;
                case AccessConstants.DBTYPE_GUID:
                    return DbType.Guid;
                case AccessConstants.DBTYPE_DECIMAL:
                    return DbType.Decimal;
                case AccessConstants.DBTYPE_R8:
                    return DbType.Double;
                case AccessConstants.DBTYPE_R4:
                    return DbType.Single;
                case AccessConstants.DBTYPE_I4:
                    return DbType.Int32;
                case AccessConstants.DBTYPE_I2:
                    return DbType.Int16;
                case AccessConstants.DBTYPE_I1:
                    return DbType.SByte;
                case AccessConstants.DBTYPE_I8:
                    return DbType.Int64;
                // Both string type names give String, so the Size test made in CompareTypes plays
                // no part in the result.
                case AccessConstants.DBTYPE_WVARCHAR:
                case AccessConstants.DBTYPE_LONGVARCHAR:
                    return DbType.String;
                case AccessConstants.DBTYPE_LONGVARBINARY:
                    return DbType.Binary;
                case AccessConstants.DBTYPE_DATE:
                    return DbType.DateTime;
                default:
                    return DbType.String;
            }
        }
    }
}
