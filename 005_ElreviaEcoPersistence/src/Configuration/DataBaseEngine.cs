/*
 * Declares the database engine identifiers as an enum; the other using directives are not
 * referenced by anything declared here.
 */
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;

using Eco.Persistence.Connection;

namespace Eco.Persistence.Configuration {
    public enum DataBaseEngine {
        /// <summary>
        /// Unknown is zero, the default of an unset field. Each later member takes the next integer
        /// in order, so inserting or reordering members changes the stored value of every member
        /// after it.
        /// </summary>
        Unknown = 0,
        InterbaseSqlDialect1,
        InterbaseSqlDialect3,
        GenericANSISQL92,
        SqlServerBdp,
        SqlServerSqlClient,
        SqlServer7Bdp,
        SqlServer7SqlClient,
        DBISAM,
        Oracle,
        Advantage,
        Informix,
        DB2,
        SqlServerMBCSBdp,
        SqlServerMBCSSqlClient,
        SqlServer7MBCSBdp,
        SqlServer7MBCSSqlClient,
        OracleMBCS,
        InterbaseSqlDialect3MBCS,
        DB2MBCS,
        SqlServer,
        SqlServer7,
        MsSql,
        Oracle9i,
        Blackfish,
        BlackfishSql,
        Sybase,
        Mysql,
        MySql4,
        MySql5,
        Interbase,
        InterbaseXE,
        Firebird,
        Db2Udb9,
        NEXUSDB,
        Ansi92,
        Access
    }
}
