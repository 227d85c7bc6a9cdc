namespace BraraNia.ObjectMapper.Tools
{
    /// <summary>
    /// Native type names that the Access schema reader receives for its columns.
    /// </summary>
    public class AccessConstants
    {
        /// <summary>
        /// Each value repeats its constant's name exactly; keep them identical when adding one.
        /// </summary>
        public const string DBTYPE_BINARY = "DBTYPE_BINARY";
        public const string DBTYPE_BOOL = "DBTYPE_BOOL";
        public const string DBTYPE_CURR = "DBTYPE_CURR";
        public const string DBTYPE_DATE = "DBTYPE_DATE";
        public const string DBTYPE_DECIMAL = "DBTYPE_DECIMAL";
        public const string DBTYPE_GUID = "DBTYPE_GUID";
        /// <summary>
        /// OLE DB type names: I1 to I8 are signed integers of that many bytes, UI1 is an unsigned
        /// byte, and R4 and R8 are floating-point.
        /// </summary>
        public const string DBTYPE_I1 = "DBTYPE_I1";
        public const string DBTYPE_I2 = "DBTYPE_I2";
        public const string DBTYPE_I4 = "DBTYPE_I4";
        public const string DBTYPE_I8 = "DBTYPE_I8";
        public const string DBTYPE_LONGVARBINARY = "DBTYPE_LONGVARBINARY";
        public const string DBTYPE_LONGVARCHAR = "DBTYPE_LONGVARCHAR";
        public const string DBTYPE_R4 = "DBTYPE_R4";
        public const string DBTYPE_R8 = "DBTYPE_R8";
        public const string DBTYPE_UI1 = "DBTYPE_UI1";
        public const string DBTYPE_WVARCHAR = "DBTYPE_WVARCHAR";
    }
}
