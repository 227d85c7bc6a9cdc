/*
 * Adds a tool to the EcoSpace designer toolbox that reads the connection behind the space's
 * persistence mapper, works out a provider and a database type from it, and opens a wizard that
 * builds an OR mapping from that database. DoExecute runs a chain of checks: a mapper is present,
 * it has a Connection property, the connection string is not empty, the mapper type is supported,
 * a project is active and the database is supported. Each failed check posts an error message and
 * stops the run. Connection strings are split by ExtractParts and read by ExtractValue, which
 * ExtractName, ExtractDBType and the Bdp conversion helpers build on. When the wizard ends with
 * OK, the generated mapping XML is added to the active project as a new module, under a file name
 * the project does not already contain.
 */
using System;
using System.Collections;
using Eco.Handles.Design;
using Elrevia.Studio.ToolsAPI;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Reflection;
using Eco.Ide;
using Eco.ModelLayer.Bds;
using BraraNia.ObjectMapper.EcoGui;
using Eco.Persistence;
using System.IO;
using System.ComponentModel.Design;
using System.Drawing;
using Eco.Persistence.Design;
using Eco.Persistence.ORMapping;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
    /// <summary>
    /// Summary description for Db2EcoTool.
    /// </summary>
    [ToolboxBitmap(typeof (Db2EcoTool), "Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins.Db2EcoTool.bmp")]
    public class Db2EcoTool : DBToolBase
    {
        /// <summary>
        /// Set from the execute arguments on each run that reaches the wizard, and used there to
        /// turn the designer's root component class name into a type; it stays null until then.
        /// </summary>
        private ITypeResolutionService typeResolutionService;

        /// <summary>
        /// Puts one instance of the tool on the EcoSpace designer toolbox; the real work happens
        /// later, when the designer calls DoExecute.
        /// </summary>
        public static void IDERegister()
        {
            EcoSpaceDesignerToolbox.AddTool(
                new Db2EcoTool());
        }

        /// <summary>
        /// The caption and the message caption read the same resource key, so they show the same
        /// text; if the lookup throws, StringManager gives an empty string.
        /// </summary>
        public override string GetCaption()
        {
            return StringManager.GetString(this, "sMSG_HINT");
        }

        protected override string GetMessageCaption()
        {
            return StringManager.GetString(this, "sMSG_HINT");
        }


        /// <summary>
        /// Every failure path reports through AcceptErrorMessage and then either returns or falls
        /// out of the nested else branches, so nothing is added to the project unless the wizard
        /// ends with OK.
        /// </summary>
        protected override void DoExecute(ExecuteArgs executeArgs)
        {
            // messages
            string sCopyright = StringManager.GetString(this, "sMSG_WRAPQUERY");
            string sCopyrightCaption = StringManager.GetString(this, "sMSG_WRAPQUERYCAPTION");

            AcceptLogMessage(StringManager.GetString(this, "sMSG_COPY1"));
            AcceptLogMessage(StringManager.GetString(this, "sMSG_COPY2"));

            string sName = "";
            string sConnectionString = "";
            string sDatabaseType = "";
            // This start value is never used: the mapper type check below either reassigns the
            // provider or returns.
            string sProvider = "SqlClient";

            // check connection
            IDbConnection dbConnection = null;
            PersistenceMapperDb persistenceMapper = null;
            // Finds the space's database persistence mapper through the base class; a null result,
            // or a mapper whose HasConnection is false, ends the run with an error.
            persistenceMapper = GetPersistenceMapper(executeArgs, "Get Connection", false);
            if (persistenceMapper == null)
            {
                AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_NOPERSMAP"));
            }
            else if (!persistenceMapper.HasConnection)
            {
                AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_NOCONN"));
            }
            else
            {
                // check connection object
                PropertyInfo propertyInfo = persistenceMapper.GetType().GetProperty("Connection");
                // Connection is looked up by reflection on the mapper's runtime type, so any
                // mapper class with a public property of that name passes; without one the lookup
                // gives null and the run stops.
                if (propertyInfo == null)
                {
                    AcceptErrorMessage(StringManager.GetString(this, "sNOCONNPROPERTY"));
                }
                else
                {
                    // get connection
                    dbConnection = (IDbConnection) propertyInfo.GetValue(persistenceMapper, null);
                    // A null connection object is reported with the same message as a mapper
                    // without a connection.
                    if (dbConnection == null)
                    {
                        AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_NOCONN"));
                    }
                    else
                    {
                        // get connection
                        sConnectionString = dbConnection.ConnectionString;
                        // A null or empty string stops here, because the provider, the database
                        // type and the default name are all parsed from it.
                        if (sConnectionString == null || sConnectionString.Length < 1)
                        {
                            AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_CONNSTREMPTY"));
                        }
                        else
                        {
                            // database provider
                            // determine database provider
                            if (persistenceMapper.GetType().ToString() == typeof (PersistenceMapperSqlServer).ToString())
                            {
                                // Types are matched by their exact full names, so a subclass of
                                // either mapper has a different name and falls through to the
                                // unsupported branch.
                                sProvider = "SqlClient";
                            }
                            else if (persistenceMapper.GetType().ToString() == typeof (PersistenceMapperBdp).ToString())
                            {
                                sProvider = "Bdp";
                            }
                            else
                            {
                                // only SqlServer and BDP are supported
                                AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_UNSUPPORTEDPERSMAP"));
                                return;
                            }

                            // only for active projects
                            IOTAModuleServices MS =
                                ElreviaIDE.GetService(typeof (IOTAModuleServices)) as IOTAModuleServices;
                            // The active project is needed later, for its folder and as owner of
                            // the new mapping module, so the run stops before any parsing if no
                            // project is active.
                            if (MS.ActiveProject == null)
                            {
                                AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_UNSUPPORTEDACTIVEPROJECT"));
                                return;
                            }

                            // check for supported databases
                            if (sProvider == "SqlClient")
                            {
                                // SqlClient needs no parsing: the database type is fixed as
                                // MSSqlServer.
                                sDatabaseType = "MSSqlServer";
                            }
                            else
                            {
                                // determine database type of active project
                                if (sProvider == "Bdp")
                                {
                                    sDatabaseType = "";
                                    // For Bdp the type comes from the provider key, e.g.
                                    // "Provider=Interbase;Database=x.gdb" yields "Interbase".
                                    // Parsing throws, and is caught here, when a part equal to
                                    // "provider" has no equals sign. An empty result gives the
                                    // same error.
                                    try
                                    {
                                        sDatabaseType = ExtractDBType(sConnectionString);
                                    }
                                    catch
                                    {
                                        AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_PARSECONNSTRFAILED"));
                                        return;
                                    }

                                    if (sDatabaseType == "")
                                    {
                                        AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_PARSECONNSTRFAILED"));
                                        return;
                                    }

                                    // determine querier to use
                                    switch (sDatabaseType.ToLower())
                                    {
                                            // msssql
                                        case "mssql": // sql server
                                            // The provider value is compared in lower case and
                                            // mapped to the names that the next switch and the
                                            // wizard use; any value not listed stops the run.
                                            sDatabaseType = "MSSqlServer";
                                            break;

                                            //ms access
                                        case "msaccess":
                                            sDatabaseType = "MSAccess";
                                            break;

                                            // interbase
                                        case "interbase":
                                            sDatabaseType = "Interbase";
                                            break;

                                            // db2
                                        case "db2":
                                            sDatabaseType = "DB2";
                                            break;

                                            // oracle
                                        case "oracle":
                                            sDatabaseType = "Oracle";
                                            break;

                                            // sybase
                                        case "sybase":
                                            sDatabaseType = "Sybase";
                                            break;

                                        default:
                                            AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_DBUNSUPPORTED"));
                                            return;
                                    }
                                }
                                else
                                {
                                    AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_PRUNSUPPORTED"));
                                    return;
                                }
                            }

                            // no msaccess 2.0 or sapbd
                            switch (sDatabaseType)
                            {
                                // A Bdp string is rewritten by BdpToOleDbAccessConnStr, e.g.
                                // "Database=C:\d\Shop.mdb" becomes a string with the default
                                // provider and "Data Source=C:\d\Shop.mdb". The provider handed to
                                // the wizard becomes OleDb.
                                case "MSAccess":
                                    // access is read through OleDb
                                    if (sProvider == "Bdp")
                                    {
                                        sConnectionString = BdpToOleDbAccessConnStr(sConnectionString);
                                    }
                                    sProvider = "OleDb";
                                    break;

                                case "Interbase":
                                case "MSSqlServer":
                                case "Oracle":
                                case "Sybase":
                                    break;

                                // DB2 still goes on to the wizard; the only difference is an extra
                                // log message.
                                case "DB2":
                                    // db2 says it has no relations, but db2 has relations, but the OleDb Class reports that it does not
                                    AcceptLogMessage(StringManager.GetString(this, "sMSG_DB2NORELATIONS"));
                                    break;

                                default :
                                    AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_DBUNSUPPORTED"));
                                    return;
                            }

                            // database name
                            sName = ExtractName(sConnectionString);

                            // get codemodel
                            typeResolutionService = executeArgs.TypeResolutionService;

                            // The model is taken from the project that owns the designer context
                            // and is handed to the wizard along with the settings.
                            IModelService modelSvc = (IModelService) EcoIdeIntegration.GetService(typeof (IModelService));
                            IIdeService ideSvc = (IIdeService) EcoIdeIntegration.GetService(typeof (IIdeService));
                            IModel model =
                                modelSvc.GetModelForProject(ideSvc.GetOwningProject(executeArgs.ServiceProvider));

                            // Set up the settings object. It should be passed to the wizard.
                            WizardSettings settings = new WizardSettings();

                            // default name
                            settings.Name = sName;

                            // default connection
                            settings.ConnectionString = sConnectionString;

                            // database
                            settings.Database = sDatabaseType;

                            // provider
                            settings.Provider = sProvider;

                            // Show wizard
                            WrapDbWizardForm form = new WrapDbWizardForm(executeArgs.Component.Site);
                            // The settings carry a default name parsed from the connection string
                            // after any Access rewrite, so for Access the name comes from the Data
                            // Source file: C:\d\Shop.mdb gives Shop.
                            form.SetSettings(settings);
                            form.SetModel(model);
                            // The wizard gets the assembly of the space being designed, resolved
                            // from the designer's root component class; none without a designer.
                            IDesignerHost designerHost = executeArgs.ServiceProvider == null ? null :
                                (IDesignerHost) executeArgs.ServiceProvider.GetService(typeof (IDesignerHost));
                            // The lookup needs both the designer host and the type resolution
                            // service. If either is missing, or the root class name does not
                            // resolve, the wizard gets a null assembly.
                            Type spaceType = (designerHost == null || typeResolutionService == null) ? null :
                                typeResolutionService.GetType(designerHost.RootComponentClassName);
                            form.SetSpaceAssembly(spaceType == null ? null : spaceType.Assembly);
                            // Only OK produces output; any other result returns without touching
                            // the project.
                            if (form.ShowDialog() ==
                                System.Windows.Forms.DialogResult.OK)
                            {
                                // The wizard's Mapping is turned into an XML string in memory
                                // before any file name is chosen.
                                ORMappingXmlGenerator gen = new ORMappingXmlGenerator();
                                string sORMapping = gen.GenerateMappingXmlString(form.Mapping);
                                
                                IOTAModuleServices moduleServices =
                                    ElreviaIDE.GetService(typeof (IOTAModuleServices)) as IOTAModuleServices;
                                // The new file is placed in the folder of the active project file.
                                string dir = Path.GetDirectoryName(MS.ActiveProject.FileName);

                                string packageName = form.PackageName;

                                // Filename
                                string file = Path.Combine(dir, packageName) + "OrMapping.xml";
                                // The counter makes the name unique within the project: if
                                // "PkgOrMapping.xml" is already in it, "PkgOrMapping1.xml" is
                                // tried, then "PkgOrMapping2.xml", and so on.
                                int i = 1;
                                while (moduleServices.ActiveProject.FileInProject(file))
                                {
                                    file = Path.Combine(dir, packageName) + string.Format("OrMapping{0}.xml", i++);
                                }

                                // The creator type is "text" and the mapping XML is the source;
                                // SourceFileCreator hands that text back when the IDE asks for the
                                // implementation source.
                                IOTACreator myCreator =
                                    new SourceFileCreator(file,
                                                          "text",
                                                          MS.ActiveProject,
                                                          sORMapping
                                        );
                                MS.CreateModule(myCreator);

                                return;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds up to two modules in the active project's folder: name Shop gives ShopMapping.xml
        /// for xml, and ShopCoreClasses.cs or ShopCoreClasses.pas for src, depending on
        /// targetLanguage. Null or empty inputs are skipped, and targetLanguage is read only when
        /// src is not empty. An unknown language reports an error after any XML module has already
        /// been created.
        /// </summary>
        public void ReturnFiles(string name, string xml, string src, string targetLanguage)
        {
            IOTAModuleServices MS = ElreviaIDE.GetService(typeof (IOTAModuleServices)) as IOTAModuleServices;
            string dir = Path.GetDirectoryName(MS.ActiveProject.FileName);
            if (xml != null && xml.Length > 0)
            {
                IOTACreator myCreator =
                    new SourceFileCreator(Path.Combine(dir, name + Messages.SUFFIX_XML + Messages.EXT_XML),
                                          Messages.TYPE_XML,
                                          MS.ActiveProject,
                                          xml);
                MS.CreateModule(myCreator);
            }

            if (src != null && src.Length > 0)
            {
                IOTACreator myCreator;
                switch (targetLanguage.ToLower())
                {
                    case "csharp":
                        myCreator =
                            new SourceFileCreator(Path.Combine(dir, name + Messages.SUFFIX_SRC + Messages.EXT_CS),
                                                  Messages.TYPE_SRC,
                                                  MS.ActiveProject,
                                                  src);
                        break;

                    case "delphi":
                        myCreator =
                            new SourceFileCreator(Path.Combine(dir, name + Messages.SUFFIX_SRC + Messages.EXT_DELPHI),
                                                  Messages.TYPE_SRC,
                                                  MS.ActiveProject,
                                                  src);
                        break;

                    default:
                        AcceptErrorMessage(StringManager.GetString(this, "sMSG_ERR_UNSUPPORTEDPERSONALITY"));
                        return;
                }

                IOTAModule module = MS.CreateModule(myCreator);
            }
        }

        /// <summary>
        /// Each call makes a new MessageDisplay for one message; AcceptErrorMessage does the same
        /// but adds an error title taken from resources.
        /// </summary>
        public void AcceptLogMessage(string message)
        {
            MessageDisplay mDisplay = new MessageDisplay();
            mDisplay.AddMessage(message);
        }

        public void AcceptErrorMessage(string message)
        {
            MessageDisplay mDisplay = new MessageDisplay();
            mDisplay.AddMessage(StringManager.GetString(this, "sTITLE_ERROR"), message);
        }


        /// <summary>
        /// Takes the first non-empty value of the keys database, catalog, initial catalog and data
        /// source, falling back to dsn. The result is trimmed to a bare file name and replaced by
        /// the default name if nothing is left.
        /// </summary>
        protected string ExtractName(string connectionString)
        {
            string sReturn = "";

            // database |catalog |initial catalog |data source
            sReturn = ExtractValue("database", connectionString);

            if (sReturn == "")
            {
                sReturn = ExtractValue("catalog", connectionString);
            }

            if (sReturn == "")
            {
                sReturn = ExtractValue("initial catalog", connectionString);
            }

            if (sReturn == "")
            {
                sReturn = ExtractValue("data source", connectionString);
            }

            // A data source of "." or "(local)", in any letter case, is a local server name rather
            // than a database, so it is cleared and dsn is tried instead.
            if (sReturn == "." || sReturn.ToLower() == "(local)")
            {
                sReturn = "";
            }

            // Dsn
            if (sReturn == "")
            {
                sReturn = ExtractValue("dsn", connectionString);
            }

            // refine filename (remove path and file type
            if (sReturn.IndexOf("\\") > 0)
            {
                // Only a value with a backslash after its first character is cut, first to its
                // last path segment and then to the text before the first dot: C:\data\Shop.v2.mdb
                // gives Shop. A value without a backslash, such as Shop.mdb, keeps its dots.
                string[] segments = sReturn.Split(new char[] {'\\'});
                sReturn = segments[segments.Length - 1];

                if (sReturn.IndexOf(".") > 0)
                {
                    segments = sReturn.Split(new char[] {'.'});
                    sReturn = segments[0];
                }
            }

            if (sReturn == "")
            {
                // "ECO" is used when no key yields a name.
                sReturn = Messages.DEFAULT_NAME;
            }

            // DSN swould also work if there is no database key, but we need the database name as default
            return sReturn;
        }

        /// <summary>
        /// For Bdp strings the provider key holds the database kind, which DoExecute then maps to a
        /// database type.
        /// </summary>
        protected string ExtractDBType(string connectionString)
        {
            return ExtractValue("provider", connectionString);
        }

        /// <summary>
        /// Keys match case-insensitively up to the first equals sign, so a value may contain more
        /// equals signs. The first matching part wins, double quotes around the value are trimmed,
        /// and a missing key gives "". Spaces are not trimmed, so " Database=x" does not match
        /// database.
        /// </summary>
        protected string ExtractValue(string key, string connectionString)
        {
            // get parts
            string[] parts = ExtractParts(connectionString);
            foreach (string s in parts)
            {
                string[] keyAndValue = s.Split(new char[] {'='}, 2);
                if (keyAndValue[0].ToLower() == key.ToLower())
                {
                    return keyAndValue[1].Trim(new char[] {'"'});
                }
            }
            return "";
        }

        /// <summary>
        /// Scans once and splits on semicolons outside double quotes; the quote characters stay in
        /// the parts. Example: a=1;b="x;y";c gives a=1, b="x;y" and c. A trailing semicolon adds no
        /// empty part, two in a row add one, and an empty string gives no parts.
        /// </summary>
        protected string[] ExtractParts(string connectionString)
        {
            ArrayList al = new ArrayList();
            int len = connectionString.Length;
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < len; i++)
            {
                char c = connectionString[i];

                // toggle quotation mode
                if (c.Equals('"'))
                {
                    // An unmatched quote keeps all the remaining text in one part.
                    quoted = !quoted;
                }
                else if (c.Equals(';') && !quoted)
                {
                    al.Add(connectionString.Substring(start, i - start));
                    start = i + 1;
                }
            }
            if (start < len)
                al.Add(connectionString.Substring(start, len - start));

            return (string[]) al.ToArray(typeof (string));
        }

        /// <summary>
        /// Rebuilds a SqlClient string from the Bdp hostname, database, username and password keys;
        /// a missing key becomes an empty value.
        /// HostName=localhost;Database=Shop;UserName=u;Password=p gives
        /// SERVER=(local);UID=u;PWD=p;DATABASE=Shop.
        /// </summary>
        protected string BdpToSqlClientConnStr(string connStr)
        {
            // extract settings
            string hostname = ExtractValue("hostname", connStr);
            string database = ExtractValue("database", connStr);
            string username = ExtractValue("username", connStr);
            string password = ExtractValue("password", connStr);

            // check for local server
            if (hostname.ToLower() == "localhost")
            {
                hostname = "(local)";
            }

            // assemble sqlclient connection string
            return "SERVER=" + hostname +
                ";UID=" + username +
                ";PWD=" + password +
                ";DATABASE=" + database;
        }

        /// <summary>
        /// The result holds only a provider and Data Source set to the Bdp database value. The
        /// provider is version 4.0 unless vendorclient is msjet31.dll, in any letter case, which
        /// selects 3.1.
        /// </summary>
        protected string BdpToOleDbAccessConnStr(string connStr)
        {
            // extract settings
            string database = ExtractValue("database", connStr);
            string username = ExtractValue("username", connStr);
            string password = ExtractValue("password", connStr);
            string vendorclient = ExtractValue("vendorclient", connStr);

            string provider = "Microsoft.Jet.OLEDB.4.0"; // default
            if (vendorclient.ToLower() == "msjet31.dll")
            {
                provider = "Microsoft.Jet.OLEDB.3.1";
            }

            // assemble oledb connection string
            return "Provider=" + provider +
                ";Data Source=" + database;
        }

        /// <summary>
        /// Uses the same SERVER, UID, PWD and DATABASE layout as the SqlClient form, but keeps the
        /// hostname as given.
        /// </summary>
        protected string BdpToOdbcInterbaseConnStr(string connStr)
        {
            // extract settings
            string hostname = ExtractValue("hostname", connStr);
            string database = ExtractValue("database", connStr);
            string username = ExtractValue("username", connStr);
            string password = ExtractValue("password", connStr);

            // assemble odbc connection string
            return "SERVER=" + hostname +
                ";UID=" + username +
                ";PWD=" + password +
                ";DATABASE=" + database;
        }
    }
}
