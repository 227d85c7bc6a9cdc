/*
 * Adds a designer toolbox tool that reads the connection of the current EcoSpace's persistence
 * mapper and works out a database kind, a target language and a model name from it. It passes
 * these to Db2EcoService, which produces mapping XML and class source. Execute asks one
 * Yes/No/Cancel question and hands over to InternalExecute. InternalExecute runs its checks in a
 * fixed order and returns with an error message at the first one that fails, so the project is
 * only touched after all of them pass. ReturnFiles then adds the results to the active project as
 * new modules. The connection-string helpers at the end do all the parsing of keys and values.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Data;
using System.Text;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Eco.Globalization;
using Elrevia.Eco.Handles;
using Elrevia.Eco.Handles.Design;
using Elrevia.Eco.Services;
using Elrevia.Eco.Persistence;

using BraraNia.ObjectMapper.Tools.Db2Eco;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	[ToolboxBitmap(typeof(Db2EcoTool), "Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins.Db2EcoTool.bmp")]
    public class Db2EcoTool : DBToolBase
    {
        /// <summary>
        /// Set together with typeResolutionService and typeSystemService only after every check in
        /// InternalExecute has passed, just before the service call.
        /// </summary>
        private DefaultEcoSpace ecoSpace;
        /// <summary>
        /// Obtained from IDEHelper using the type resolution service of the same execution, so it
        /// is set only after typeResolutionService.
        /// </summary>
        private ITypeSystemService typeSystemService;
        private ITypeResolutionService typeResolutionService;

        /// <summary>
        /// Registers a new instance of this tool with the EcoSpace designer toolbox.
        /// </summary>
        public static void IDERegister()
		{
			EcoSpaceDesignerToolBox.AddTool(new Db2EcoTool());
		}

        public override String GetHint()
		{
            // The hint text comes from resources looked up for this tool.
            return ResManager.GetString(this, "sMSG_HINT");
		}

        public override void Execute(ExecuteArgs executeArgs)
        {
            string queryStr = ResManager.GetString(this, "sMSG_WRAPQUERY");
            string captionStr = ResManager.GetString(this, "sMSG_WRAPQUERYCAPTION");
            MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;

            // Cancel leaves before anything is logged; No sets preventIntelliNaming to true and
            // Yes sets it to false.
            DialogResult result = MessageBox.Show(queryStr, captionStr, Buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            bool preventIntelliNaming = (result == DialogResult.No);

            InternalExecute(executeArgs, preventIntelliNaming);
        }

        /// <summary>
        /// Being public, this can be called with a chosen preventIntelliNaming and without the
        /// prompt that Execute shows. The order of checks is: EcoSpace, mapper, Connection
        /// property, connection, non-empty connection string, mapper type, active project,
        /// personality, database kind. The log lines below are written even when a later check
        /// fails.
        /// </summary>
        public void InternalExecute(ExecuteArgs executeArgs, bool preventIntelliNaming)
        {
            DefaultEcoSpace currEcoSpace = executeArgs.EcoSpace;

            AcceptLogMessage(ResManager.GetString(this, "sMSG_COPY1"));
            AcceptLogMessage(ResManager.GetString(this, "sMSG_COPY2"));
            AcceptLogMessage(ResManager.GetString(this, "sMSG_WORKING"));

            string name = "";
            string connectionString = "";

            string userDbType = "";
            string userPersistenceMapper = "";
            
            string xml = "";
            string cs = "";

            string targetLanguage = "";

            if (currEcoSpace == null)
            {
                AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_NOECOSP"));
                return;
            }
            else
            {
                if (currEcoSpace.PersistenceMapper == null)
                {
                    AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_NOPERSMAP"));
                    return;
                }
                else
                {
                    // Use runtime binding because Persistence could have SqlServer mapper 
                    // or Bdp mapper, which have local (not inherited) properties Connection

                    PropertyInfo connProperty = currEcoSpace.PersistenceMapper.GetType().GetProperty("Connection");
                    // Reflection is used here, so any mapper type without a public property named
                    // Connection ends the run at this point.
                    if (connProperty == null)
                    {
                        AcceptErrorMessage(ResManager.GetString(this, "sNOCONNPROPERTY"));
                        return;
                    }

                    IDbConnection conn = (IDbConnection)connProperty.GetValue(currEcoSpace.PersistenceMapper, null);

                    if (conn == null)
                    {
                        AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_NOCONN"));
                        return;
                    }
                    else
                    {
                        connectionString = conn.ConnectionString;
                        
                        // Both a null and an empty connection string are rejected before any
                        // parsing.
                        if (connectionString == null || connectionString.Length < 1)
                        {
                            AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_CONNSTREMPTY"));
                            return;
                        }
                        
                        // Full type names are compared as strings, so a subclass of either mapper
                        // gets its own name and falls into the unsupported branch.
                        if (currEcoSpace.PersistenceMapper.GetType().ToString() == (typeof(PersistenceMapperSqlServer)).ToString())
                        {
                            userPersistenceMapper = "SqlClient";
                        }
                        else if (currEcoSpace.PersistenceMapper.GetType().ToString() == (typeof(PersistenceMapperBdp)).ToString())
                        {
                            userPersistenceMapper = "Bdp";
                        }
                        else
                        {
                            AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_UNSUPPORTEDPERSMAP"));
                            return;
                        }

                        IOTAModuleServices moduleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;

                        // An active project is required because the generated files go into its
                        // folder and the language comes from its personality.
                        if (moduleServices.ActiveProject == null)
                        {
                            AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_UNSUPPORTEDACTIVEPROJECT"));
                            return;
                        }
                        // The language chosen here is passed both to the service and to
                        // ReturnFiles, which picks the .cs or .pas extension from it.
                        if (moduleServices.ActiveProject.Personality == OTAIDEPersonalities.sCSharpPersonality)
                        {
                            targetLanguage = "csharp";
                        }
                        else if (moduleServices.ActiveProject.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
                        {
                            targetLanguage = "delphi";
                        }
                        else
                        {
                            AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_UNSUPPORTEDPERSONALITY"));
                            return;
                        }


                        // A SqlClient mapper always means MSSqlServer; a Bdp mapper takes the
                        // database kind from the provider key of the connection string.
                        if (userPersistenceMapper == "SqlClient")
                        {
                            userDbType = "MSSqlServer";
                        }
                        else if (userPersistenceMapper == "Bdp")
                        {
                            string provider = "";
                            
                            // If a piece named provider has no '=', ExtractValue indexes past its
                            // split result. That exception, like any other thrown here, is
                            // reported as a parse failure.
                            try
                            {
                                provider = ExtractDBType(connectionString);
                            }
                            catch
                            {
                                AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_PARSECONNSTRFAILED"));
                                return;
                            }

                            // An empty value means the provider key is absent or empty. Otherwise
                            // the value is matched without regard to case: for example,
                            // Provider=Oracle becomes "oracle", which gives Oracle.
                            if (provider != "")
                            {
                                switch (provider.ToLower())
                                {
                                    case "mssql":
                                        userDbType = "MSSqlServer";
                                        break;
                                    case "msaccess":
                                        userDbType = "MSAccess";
                                        break;
                                    case "interbase":
                                        userDbType = "Interbase";
                                        break;
                                    case "db2":
                                        userDbType = "DB2";
                                        break;
                                    case "oracle":
                                        userDbType = "Oracle";
                                        break;
                                    case "sybase":
                                        userDbType = "Sybase";
                                        break;
                                    default:
                                        AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_DBUNSUPPORTED"));
                                        return;
                                }
                            }
                            else
                            {
                                AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_PARSECONNSTRFAILED"));
                                return;
                            }
                        }
                        else
                        {
                            AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_PRUNSUPPORTED"));
                            return;
                        }

                        // Only Access changes the connection string and the mapper name. DB2 goes
                        // on after a log message. The other kinds pass the connection string
                        // through unchanged.
                        switch (userDbType)
                        {
                            case "MSSqlServer":
                            case "Interbase":
                            case "Oracle":
                            case "Sybase":
                                break;
                            case "MSAccess":
                                if (userPersistenceMapper == "Bdp")
                                {
                                    // Only database and vendorclient are carried over. For
                                    // example, database=C:\data\shop.mdb becomes
                                    // Provider=<provider>;Data Source=C:\data\shop.mdb.
                                    connectionString = BdpToOleDbAccessConnStr(connectionString);
                                }
                                // The service is told OleDb rather than Bdp from here on.
                                userPersistenceMapper = "OleDb";
                                break;
                            case "DB2":
                                AcceptLogMessage(ResManager.GetString(this, "sMSG_DB2NORELATIONS"));
                                break;
                            default:
                                AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_DBUNSUPPORTED"));
                                return;
                        }

                        // The name is read after any Access conversion, so for Access it comes
                        // from Data Source. For example, C:\data\shop.mdb gives shop.
                        name = ExtractName(connectionString);

                        this.ecoSpace = currEcoSpace;
                        this.typeResolutionService = executeArgs.TypeResolutionService;
                        this.typeSystemService = IDEHelper.GetTypeSystemService(true, typeResolutionService);

                        // The tool is registered with the service as listener before Db2Eco runs.
                        // A false result ends the run here without any further message from this
                        // method.
                        Db2EcoService db2EcoService = new Db2EcoService();
                        db2EcoService.RegisterEventListener(this);
                        bool isSucceeded = db2EcoService.Db2Eco(name, connectionString, userDbType, userPersistenceMapper, targetLanguage, preventIntelliNaming);
                        if (!isSucceeded)
                            return;

                        // Both outputs are read only after a successful run. Either may be null or
                        // empty, in which case ReturnFiles skips it.
                        xml = db2EcoService.GetXml();
                        cs = db2EcoService.GetSrc();

                        // The files are created before the instructions box is shown.
                        ReturnFiles(name, xml, cs, targetLanguage);

                        string instructionCaption = ResManager.GetString(this, "sMSG_WRAPQUERYCAPTION");
                        string instructionMessage =
                            ResManager.GetString(this, "sMSG_INSTRUCTIONS")
                            + "\n\r"
                            + ResManager.GetString(this, "sMSG_INSTRUCTIONS1")
                            + "\n\r"
                            + ResManager.GetString(this, "sMSG_INSTRUCTIONS2")
                            + "\n\r"
                            + ResManager.GetString(this, "sMSG_INSTRUCTIONS3");

                        // The done message is logged before the modal box appears.
                        AcceptLogMessage(ResManager.GetString(this, "sMSG_DONE"));
                        AcceptLogMessage(ResManager.GetString(this, "sMSG_COPY1"));

                        MessageBoxButtons Buttons = MessageBoxButtons.OK;

                        MessageBox.Show(instructionMessage, instructionCaption, Buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        /// <summary>
        /// Each file goes into the active project's folder. The XML becomes a Text module named
        /// name+"Mapping.xml", and the source becomes a Unit named name+"CoreClasses" plus ".cs" or
        /// ".pas". For example, name shop with delphi gives shopMapping.xml and
        /// shopCoreClasses.pas. The XML is created before the language is checked, so an unknown
        /// language still leaves the XML module and then logs an error.
        /// </summary>
        public void ReturnFiles(string name, string xml, string src, string targetLanguage)
        {
            IOTAModuleServices moduleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
            // This relies on the active project that InternalExecute has already checked for null.
            string sourceFileDir = System.IO.Path.GetDirectoryName(moduleServices.ActiveProject.FileName);

            if (xml != null && xml.Length > 0)
            {
                IOTACreator creator = new SourceFileCreator(System.IO.Path.Combine(sourceFileDir, name + Messages.SUFFIX_XML + Messages.EXT_XML), Messages.TYPE_XML, moduleServices.ActiveProject, xml);
                moduleServices.CreateModule(creator);
            }

            if (src != null && src.Length > 0)
            {
                switch (targetLanguage.ToLower())
                {
                    case "csharp":
                        IOTACreator creatorCS = new SourceFileCreator(System.IO.Path.Combine(sourceFileDir, name + Messages.SUFFIX_SRC + Messages.EXT_CS), Messages.TYPE_SRC, moduleServices.ActiveProject, src);
                        moduleServices.CreateModule(creatorCS);
                        break;
                    case "delphi":
                        IOTACreator creatorDELPHI = new SourceFileCreator(System.IO.Path.Combine(sourceFileDir, name + Messages.SUFFIX_SRC + Messages.EXT_DELPHI), Messages.TYPE_SRC, moduleServices.ActiveProject, src);
                        moduleServices.CreateModule(creatorDELPHI);
                        break;
                    default:
                        AcceptErrorMessage(ResManager.GetString(this, "sMSG_ERR_UNSUPPORTEDPERSONALITY"));
                        return;
                }
            }
        }

        /// <summary>
        /// Each message gets its own MessageDisplay; no display object is kept in the tool.
        /// </summary>
        public void AcceptLogMessage(string message)
        {
            MessageDisplay messageDisplay = new MessageDisplay();
            messageDisplay.AddMessage(message);
        }

        /// <summary>
        /// Same as AcceptLogMessage, but it adds the sTITLE_ERROR resource text as the title.
        /// </summary>
        public void AcceptErrorMessage(string message)
        {
            MessageDisplay messageDisplay = new MessageDisplay();
            messageDisplay.AddMessage(ResManager.GetString(this, "sTITLE_ERROR"), message);
        }

		/// <summary>
		/// Keys are tried in this order: database, data source, catalog, initial catalog, dsn. The
		/// first non-empty value wins. A value with no backslash after its first character is kept
		/// whole, dots included, and an empty result falls back to Messages.DEFAULT_NAME.
		/// </summary>
		protected string ExtractName(string connectionString)
		{
			string name = "";

			// catalog
			name = ExtractValue("database", connectionString);
			if (name == "")
				name = ExtractValue("data source", connectionString);
			if (name == "")
				name = ExtractValue("catalog", connectionString);
			if (name == "")
				name = ExtractValue("initial catalog", connectionString);
			if (name == "")
				name = ExtractValue("dsn", connectionString);

			//what if file, strip out only filename
			if (name.IndexOf("\\")>0)
			{
				// The last path segment is kept, cut before its first dot if that dot is after the
				// first character. For example, C:\data\shop.v2.mdb becomes shop.v2.mdb and then
				// shop.
				string[] sa = name.Split('\\');
				name = sa[sa.Length-1];
				//strip off extention
				if (name.IndexOf(".")>0)
				{
					sa = name.Split('.');
					name = sa[0];
				}
			}
						
			if (name =="")
				name = Messages.DEFAULT_NAME;

			return name;
		}

        /// <summary>
        /// Returns an empty string when no provider key is present.
        /// </summary>
        protected string ExtractDBType(string connectionString)
        {
            // Bdp only
            return ExtractValue("provider", connectionString);
        }

        /// <summary>
        /// Each piece is split at its first '=' only, so values may contain '='. Keys are compared
        /// without regard to case but are not trimmed, so a piece " provider=x" does not match
        /// "provider". Double quotes around the value are stripped but spaces are not. The first
        /// matching piece wins.
        /// </summary>
        protected string ExtractValue(string key, string connectionString)
        {
            string value = "";
            string[] pieces = ExtractParts(connectionString);

            foreach (string piece in pieces)
            {
                string[] keyValueParts = piece.Split(new char[] { '=' }, 2);

                if (keyValueParts[0].ToLower() == key.ToLower())
                {
                    value = keyValueParts[1].Trim(new char[] { '"' });
                    return value;
                }
            }
            return "";
        }

        /// <summary>
        /// The string is split on semicolons outside double quotes, and the quotes stay in the
        /// pieces. For example, a="x;y";b=1; gives two pieces, a="x;y" and b=1. A trailing ';' adds
        /// no piece, while ";;" yields an empty one, and an empty string yields an empty array.
        /// </summary>
        protected string[] ExtractParts(string connectionString)
        {
            ArrayList dbNamev = new ArrayList();

            char currChar;
            int connStrLength = connectionString.Length;

            int startPos = 0;
            bool inSingleQuote = false;

            for (int i = 0; i < connStrLength; i++)
            {
                currChar = connectionString[i];

                if (char.Equals(currChar, '\"'))
                {
                    inSingleQuote = !inSingleQuote;
                }
                else if (char.Equals(currChar, ';') && !inSingleQuote)
                {
                    dbNamev.Add(connectionString.Substring(startPos, (i - startPos)));
                    startPos = i + 1;
                }
            }
            if (startPos < connStrLength)
            {
                dbNamev.Add(connectionString.Substring(startPos, connStrLength - startPos));
            }
            return (string[])dbNamev.ToArray(typeof(string));
        }

        protected string BdpToSqlClientConnStr(string connStr)
        {
            string hostname = ExtractValue("hostname", connStr);
            string database = ExtractValue("database", connStr);
            string username = ExtractValue("username", connStr);
            string password = ExtractValue("password", connStr);

            if (hostname.ToLower() == "localhost")
            {
                hostname = "(local)";
            }

            return "SERVER=" + hostname + ";UID=" + username + ";PWD=" + password + ";DATABASE=" + database;
        }

        /// <summary>
        /// User name, password and other Bdp keys are dropped. The 4.0 provider is the default;
        /// vendorclient msjet31.dll, in any case, selects 3.1. A missing database key leaves Data
        /// Source empty.
        /// </summary>
        protected string BdpToOleDbAccessConnStr(string connStr)
        {
            string database = ExtractValue("database", connStr);
            string vendorClient = ExtractValue("vendorclient", connStr);

            string providerName = "Microsoft.Jet.OLEDB.4.0";
            if (vendorClient.ToLower() == "msjet31.dll")
            {
                providerName = "Microsoft.Jet.OLEDB.3.1";
            }

            return "Provider=" + providerName + ";Data Source=" + database;
        }

        protected string BdpToOdbcInterbaseConnStr(string connStr)
        {
            string hostname = ExtractValue("hostname", connStr);
            string database = ExtractValue("database", connStr);
            string username = ExtractValue("username", connStr);
            string password = ExtractValue("password", connStr);

            return "SERVER=" + hostname + ";UID=" + username + ";PWD=" + password + ";DATABASE=" + database;
        }
    }
}
