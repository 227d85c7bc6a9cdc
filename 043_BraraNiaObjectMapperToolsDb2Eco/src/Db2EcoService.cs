/*
 * Turns a live database into an ECO object model. Db2Eco parses the database and provider names
 * and test-opens a connection. It then builds an NPersist domain map, fills it with tables through
 * an ISourceToTables reader and derives classes. Finally it renders an ECO XML mapping and C# or
 * Delphi source, which GetXml and GetSrc return afterwards. The reader comes from an override
 * assembly loaded by file name when one can be created, and otherwise from a fixed table of
 * database/provider pairs. Progress and errors go to listeners added with RegisterEventListener
 * and are delivered by late binding, so any object with AcceptLogMessage and AcceptErrorMessage
 * methods can serve; until Db2Eco has run, GetXml and GetSrc return null.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace BraraNia.ObjectMapper.Tools.Db2Eco
{
	public class Db2EcoService
	{
		/// <summary>
		/// Listeners kept in registration order, which is the order each message reaches them.
		/// </summary>
		private System.Collections.ArrayList m_EventListeners;
		/// <summary>
		/// Outputs of the most recent Db2Eco call; both start as null and are reset to empty
		/// strings at the start of every call.
		/// </summary>
		private string m_Xml;
		private string m_Src;

		public Db2EcoService()
		{
			m_EventListeners = new System.Collections.ArrayList();
		}

		public void RegisterEventListener(object eventListener)
		{
			// Contains compares with Equals, so registering the same object twice still delivers
			// each message to it once.
			if (!m_EventListeners.Contains(eventListener)) m_EventListeners.Add(eventListener);
		}

		/// <summary>
		/// Calls AcceptLogMessage on every listener by name through Visual Basic late binding, so
		/// listeners need no shared interface, but a listener without that method makes LateCall
		/// throw at run time.
		/// </summary>
		private void PostLogMessage(string message)
		{
			object eventListener;
			var en = m_EventListeners.GetEnumerator();
			while (en.MoveNext())
			{
				eventListener = en.Current;
                var args = new object[1] { message };
                var oArgs = args;
			    // The copy-back flag lets a listener whose parameter is ByRef change the text;
			    // LateCall leaves the flag set in that case, and the changed text replaces message
			    // for the listeners after it.
			    bool[] aArgs = {true};
			    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(eventListener, null, "AcceptLogMessage", oArgs, null, null, aArgs, true);
                if (aArgs[0]) message = (string) Microsoft.VisualBasic.CompilerServices.Conversions.ChangeType(oArgs[0], typeof(string));
			}
		}

		/// <summary>
		/// Same late-bound delivery as PostLogMessage, sent to AcceptErrorMessage instead.
		/// </summary>
		private void PostErrorMessage(string message)
		{
			object eventListener;
			var en = m_EventListeners.GetEnumerator();
			while (en.MoveNext())
			{
				eventListener = en.Current;
			    var args = new object[1] {message};
			    var oArgs = args;
			    bool[] aArgs = {true};
			    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(eventListener, null, "AcceptErrorMessage", oArgs, null, null, aArgs, true);
			    if (aArgs[0]) message = (string)Microsoft.VisualBasic.CompilerServices.Conversions.ChangeType(oArgs[0], typeof(string));
			}
		}

		/// <summary>
		/// The whole pipeline: checks the input, reads the database's tables, builds the classes
		/// from them, and keeps the ECO XML mapping (GetXml) and the source code in the target
		/// language (GetSrc). databaseType and providerType are the enum names ("MSSqlServer",
		/// "Bdp"). Failures go to the listeners and give false.
		/// </summary>
		public bool Db2Eco(string name, string connectionString, string databaseType, string providerType,
						   string targetLanguage, bool preventIntelliNaming)
		{
			// Cleared first so that a failed run never leaves the previous run's output behind.
			m_Xml = "";
			m_Src = "";
			try
			{
				BraraNia.NPersist.Framework.SourceTypeEnum tSourceType;
				BraraNia.NPersist.Framework.ProviderTypeEnum tProviderType;
				try
				{
					// Parsing ignores case, so "mssqlserver" matches MsSqlServer; an unknown name
					// throws ArgumentException, which is reported as unsupported.
					tSourceType = (BraraNia.NPersist.Framework.SourceTypeEnum) Enum.Parse(typeof(BraraNia.NPersist.Framework.SourceTypeEnum), databaseType, true);
				}
				catch (ArgumentException)
				{
					PostErrorMessage(Messages.ERR_DBNOSUPPORT);
					return false;
				}
				try
				{
					tProviderType = (BraraNia.NPersist.Framework.ProviderTypeEnum) Enum.Parse(typeof(BraraNia.NPersist.Framework.ProviderTypeEnum), providerType, true);
				}
				catch (ArgumentException)
				{
					PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
					return false;
				}
				// VerifyInput posts its own error message, so this only returns.
				if (!VerifyInput(connectionString, tSourceType, tProviderType, targetLanguage)) return false;
				// The default is applied after verification; the name then appears in the log
				// lines, for example "Analyzing database ECO...".
				if (name == null || name.Length == 0) name = Messages.DEFAULT_NAME;

				NPersist.Framework.Mapping.IDomainMap tIDomainMap = CreateDomainMap(name, connectionString, tSourceType, tProviderType);
				// A null reader means GetSourceToTables has already posted the
				// unsupported-combination error.
				ISourceToTables tISourceToTables = GetSourceToTables(tSourceType, tProviderType);
				if (tISourceToTables == null) return false;
				PostLogMessage(Messages.MSG_DBANALYZE + name + Messages.MSG_POINTS);
				System.Collections.Hashtable tablesForColumnIDs = new System.Collections.Hashtable();
				// The reader writes the table definitions into the domain map's source map and
				// fills the lookup table passed by reference.
				tISourceToTables.SourceToTables(tIDomainMap.GetSourceMap(), tIDomainMap, ref tablesForColumnIDs);

				PostLogMessage(Messages.MSG_GENMAP + Messages.MSG_POINTS);
				TablesToClasses tTablesToClasses = new TablesToClasses();
				tTablesToClasses.PreventIntelliNaming = preventIntelliNaming;
				tTablesToClasses.GenerateClassesForSources(tIDomainMap, tIDomainMap, true, new System.Collections.ArrayList());
				tTablesToClasses.MakeSureNamesAreLegal(tIDomainMap);

				PostLogMessage(Messages.MSG_GENXML + name + Messages.MSG_EXTXML + Messages.MSG_POINTS);
				System.Collections.Hashtable takenAssociationNames = new System.Collections.Hashtable();
				BraraNia.ObjectMapper.Tools.Eco.EcoClassList tEcoClassList = new NPersistToEco().ConvertDomainModel(tIDomainMap, ref takenAssociationNames);
				m_Xml = new EcoToXml().EcoToString(tEcoClassList);

				EcoCodeGenerator tEcoCodeGenerator;
				// Only "csharp" and "delphi" get past VerifyInput, so anything that is not Delphi
				// here is C#; with name "ECO" the Delphi log reads "Generating ECO Delphi source
				// code file ECOClassesUnit.pas...".
				if (Microsoft.VisualBasic.Strings.LCase(targetLanguage) == "delphi")
				{
					PostLogMessage(Messages.MSG_GENDELPHI + name + Messages.MSG_SUFFIX_DELPHI + Messages.MSG_EXTDELPHI + Messages.MSG_POINTS);
					tEcoCodeGenerator = new NPersistToEcoCodeDelphi();
				}
				else
				{
					PostLogMessage(Messages.MSG_GENCS + name + Messages.MSG_EXTCS + Messages.MSG_POINTS);
					tEcoCodeGenerator = new NPersistToEcoCodeCs();
				}
				// A fresh table, so the code generator chooses association names without seeing
				// those taken during the XML conversion.
				takenAssociationNames = new System.Collections.Hashtable();
				m_Src = tEcoCodeGenerator.NPersistToEcoCode(tIDomainMap, ref takenAssociationNames);
				return true;
			}
			catch (Exception tException)
			{
				// Any exception from analysis or generation is reported with its message and
				// returned as false; m_Xml keeps any text already produced before the failure.
				PostErrorMessage(Messages.MSG_FAILED + tException.Message);
				return false;
			}
		}

		/// <summary>
		/// The ECO XML mapping of the last successful Db2Eco.
		/// </summary>
		public string GetXml()
		{
			return m_Xml;
		}

		/// <summary>
		/// The source code of the last successful Db2Eco.
		/// </summary>
		public string GetSrc()
		{
			return m_Src;
		}

		// Verify input
		private bool VerifyInput(string connectionString, BraraNia.NPersist.Framework.SourceTypeEnum databaseType,
						   BraraNia.NPersist.Framework.ProviderTypeEnum providerType, string targetLanguage)
		{
			// Test connectionstring by trying to create a connection that opens
			System.Data.IDbConnection tIDbConnection = null;
			try
			{
				// Only the provider picks the connection class; any other provider value is
				// reported and rejected before a connection is tried.
				switch (providerType)
				{
					case NPersist.Framework.ProviderTypeEnum.SqlServer:
						tIDbConnection = new System.Data.SqlClient.SqlConnection();
						break;
					case NPersist.Framework.ProviderTypeEnum.OleDb:
						tIDbConnection = new System.Data.OleDb.OleDbConnection();
						break;
					case NPersist.Framework.ProviderTypeEnum.Odbc:
						tIDbConnection = new System.Data.Odbc.OdbcConnection();
						break;
					case NPersist.Framework.ProviderTypeEnum.Bdp:
						tIDbConnection = new Elrevia.Data.Provider.BdpConnection();
						break;
					default:
						PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
						return false;
				}
				// The connection is opened only to prove that the string works, and it is closed
				// right after the test.
				tIDbConnection.ConnectionString = connectionString;
				if (tIDbConnection.State != System.Data.ConnectionState.Open) tIDbConnection.Open();
			}
			catch (Exception tException)
			{
				// Failures while assigning the string or opening the connection are reported with
				// the driver's own message appended to ERR_NOCONNOPEN.
				ProjectData.SetProjectError(tException);
				Exception ex = tException;
				tIDbConnection.Close();
				PostErrorMessage(Messages.ERR_NOCONNOPEN + ex.Message);
				ProjectData.ClearProjectError();
				return false;
			}
			tIDbConnection.Close();

			// Test targetLanguage
			switch (Microsoft.VisualBasic.Strings.LCase(targetLanguage))
			{
				// The comparison uses the lower-cased name, so "CSharp" and "Delphi" are accepted
				// too.
				case "csharp":
				case "delphi":
					break;
				default:
					PostErrorMessage(Messages.ERR_LANGNOSUPPORT);
					return false;
			}
			return true;
		}

		/// <summary>
		/// Builds an empty domain map plus one source map that carries the connection details; the
		/// domain map, the source map and the domain map's Source all take the same name.
		/// </summary>
		private NPersist.Framework.Mapping.IDomainMap CreateDomainMap(string name, string connectionString, BraraNia.NPersist.Framework.SourceTypeEnum databaseType,
															   BraraNia.NPersist.Framework.ProviderTypeEnum providerType)
		{
			NPersist.Framework.Mapping.IDomainMap tIDomainMap = new NPersist.Framework.Mapping.DomainMap();
			NPersist.Framework.Mapping.ISourceMap tISourceMap = new NPersist.Framework.Mapping.SourceMap();
			tIDomainMap.Name = name;
			tISourceMap.ConnectionString = connectionString;
			tISourceMap.ProviderType = providerType;
			tISourceMap.SourceType = databaseType;
			tISourceMap.Name = name;
			tISourceMap.DomainMap = tIDomainMap;
			tIDomainMap.Source = name;
			return tIDomainMap;
		}

		/// <summary>
		/// Prefers an override reader from a separately loaded assembly and falls back to a
		/// built-in reader chosen by database and provider. Any load failure, or a null result,
		/// leads to the fallback. Built-in pairs are Access with Bdp or OleDb, MsSqlServer with Bdp
		/// or SqlServer, and Interbase, DB2, Oracle and Sybase with Bdp only. An Odbc provider
		/// passes VerifyInput but has no built-in pair, so it ends here with an error unless an
		/// override loads. Unsupported pairs post an error and return null.
		/// </summary>
		public ISourceToTables GetSourceToTables(BraraNia.NPersist.Framework.SourceTypeEnum databaseType,
                                           BraraNia.NPersist.Framework.ProviderTypeEnum providerType)
		{
			ISourceToTables tISourceToTables;
			try
			{
				tISourceToTables = TryLoadSourceToTablesDynamically(databaseType, providerType);
			}
			catch (Exception tException1)
			{
				ProjectData.SetProjectError(tException1);
				Exception exception = tException1;
				tISourceToTables = null;
				ProjectData.ClearProjectError();
			}
			if (tISourceToTables == null)
			{
				switch (databaseType)
				{
					case NPersist.Framework.SourceTypeEnum.Access:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpAccess();
								break;
                            case NPersist.Framework.ProviderTypeEnum.OleDb:
								tISourceToTables = new SourceToTablesMSAccess();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					case NPersist.Framework.SourceTypeEnum.MsSqlServer:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpSqlServer();
								break;
							case NPersist.Framework.ProviderTypeEnum.SqlServer:
								tISourceToTables = new SourceToTablesMSSqlServer();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					case NPersist.Framework.SourceTypeEnum.Interbase:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpInterbase();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					case NPersist.Framework.SourceTypeEnum.DB2:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpDB2();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					case NPersist.Framework.SourceTypeEnum.Oracle:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpOracle();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					case NPersist.Framework.SourceTypeEnum.Sybase:
						switch (providerType)
						{
							case NPersist.Framework.ProviderTypeEnum.Bdp:
								tISourceToTables = new SourceToTablesBdpSybase();
								break;
							default:
								PostErrorMessage(Messages.ERR_PROVIDERNOSUPPORT);
								return null;
						}
						break;
					default:
						PostErrorMessage(Messages.ERR_DBNOSUPPORT);
						return null;
				}
			}
			return tISourceToTables;
		}
		private ISourceToTables TryLoadSourceToTablesDynamically(NPersist.Framework.SourceTypeEnum databaseType,
															   NPersist.Framework.ProviderTypeEnum providerType)
		{
			System.Reflection.Assembly theAssembly;
			// Only the database type shapes the names: MsSqlServer gives the file
			// BraraNia.ObjectMapper.Tools.Eco.MsSqlServer.dll and the class
			// BraraNia.ObjectMapper.Tools.SourceToTablesBdpMsSqlServerOverride.
			string DLL = "BraraNia.ObjectMapper.Tools.Eco." + databaseType.ToString() + ".dll";
			string className = "BraraNia.ObjectMapper.Tools.SourceToTablesBdp" + databaseType.ToString() + "Override";
			try
			{
				theAssembly = System.Reflection.Assembly.LoadFrom(DLL);
				// CreateInstance returns null when the class is not in the assembly, and the cast
				// throws when the object is not an ISourceToTables; GetSourceToTables treats both
				// as no override.
				var theObject = (ISourceToTables) theAssembly.CreateInstance(className);
				return theObject;
			}
			catch (Exception tException1)
			{
				ProjectData.SetProjectError(tException1);
				Exception ex = tException1;
				// The cause is kept as InnerException, but GetSourceToTables catches this and
				// falls back to its built-in readers.
				throw new Exception("Could not load assembly dynamically!", ex);
			}
		}
	}
}
