using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;

using Elrevia.Eco.System;
using Elrevia.Eco.Persistence.Connection;

namespace Elrevia.Eco.Persistence.Configuration {
    /// <summary>
    /// Only Unknown has an explicit value. The others are numbered in sequence after it, so
    /// inserting or reordering members renumbers every member that follows.
    /// </summary>
    public enum DataBaseEngine {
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
        DB2MBCS
    }
}
