using System;
using System.Collections.Generic;
using System.Data;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using System.Windows.Forms;
using BraraNia.ObjectMapper.EcoGui;
using Eco.Handles.Design;
using Eco.Ide;
using Eco.ModelLayer.Bds;
using Eco.Persistence;
using Elrevia.Data.Provider;
using Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Tests.Db2Eco
{
    // The host's module services for the tool: the files it creates are kept with their text.
    class CreatedFiles : IOTAModuleServices, IServiceProvider, IIdeService, IModelService
    {
        public Elrevia.Together.OpenAPI3.IDECore.Project.HostProject Project = new Elrevia.Together.OpenAPI3.IDECore.Project.HostProject("/tmp/Shop/Shop.bdsproj", "/tmp/Shop");
        public Dictionary<string, string> Files = new Dictionary<string, string>();
        public object GetService(Type t) { return t == typeof(IOTAModuleServices) ? this : null; }
        public IOTAModule CurrentModule { get { return null; } }
        public IOTAProjectGroup MainProjectGroup { get { return Project; } }
        public IOTAModule OpenModule(string f) { return null; }
        public IOTAModule FindModule(string f) { return null; }
        public IOTAProject ActiveProject { get { return Project; } }
        public IOTAModule CreateModule(IOTACreator creator)
        {
            IOTAModuleCreator module = (IOTAModuleCreator)creator;
            Files[module.ImplFileName] = module.NewImplSource("", "", "").Source;
            return null;
        }
        // The IDE and model services the tool asks for the project's model; the project has none.
        public string Ide { get { return "Test"; } }
        public bool CodeDomSupportsAttributes { get { return true; } }
        public IIdeProject GetActiveProject() { return null; }
        public IIdeProject GetCurrentProject() { return null; }
        public IIdeProject GetOwningProject(IServiceProvider site) { return null; }
        public IIdeFile GetCurrentFile(IServiceProvider site) { return null; }
        public IDomProvider GetCodeDomProvider(IServiceProvider site) { return null; }
        public IIdeFile OpenFile(string fileName) { return null; }
        public object GetGlobalService(Type t) { return null; }
        public string ClrName(string className) { return className; }
        public string GetEcoConfigDir() { return ""; }
        public string GetEcoTemplateDir() { return ""; }
        public event EventHandler ProjectClosed;
        public bool SaveAll() { return true; }
        public bool CloseAll() { return true; }
        public System.Collections.ICollection GetFilteredTypes(IServiceProvider context, ITypeFilter filter) { return new Type[0]; }
        public event PostCompileEventHandler PostCompile;
        public IModel GetModelForProject(IIdeProject project) { return null; }
    }

    public class Db2EcoToolTests
    {
        [Fact]
        public void WrapsTheTablesOfAnEcoSpacesDatabase()
        {
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            {
                con.Open();
                List<string> tables = new List<string>();
                using (MySqlConnector.MySqlCommand show = new MySqlConnector.MySqlCommand("SHOW TABLES", con))
                using (MySqlConnector.MySqlDataReader reader = show.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
                tables.Insert(0, "SET FOREIGN_KEY_CHECKS = 0");
                foreach (string sql in tables.ToArray())
                    tables[tables.IndexOf(sql)] = sql.StartsWith("SET ") ? sql : "DROP TABLE `" + sql + "`";
                tables.Add("SET FOREIGN_KEY_CHECKS = 1");
                tables.Add("CREATE TABLE Owner (Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40) NOT NULL, Born DATE)");
                tables.Add("CREATE TABLE Car (Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Make VARCHAR(30), Price DECIMAL(10,2), OwnerId INT, " +
                    "CONSTRAINT FK_Car_Owner FOREIGN KEY (OwnerId) REFERENCES Owner (Id))");
                foreach (string sql in tables)
                    using (MySqlConnector.MySqlCommand command = new MySqlConnector.MySqlCommand(sql, con))
                        command.ExecuteNonQuery();
            }
            CreatedFiles host = new CreatedFiles();
            // This host offers no message view: the tool's messages stay in MessageHelper. The other tests' host comes back after.
            // The IDE host other tests started lives on: what waits for its idle time (the ECO menu's check after a
            // project change) runs before its services are swapped out, not inside the wizard's modal loop.
            Application.RaiseIdle(EventArgs.Empty);
            IServiceProvider savedHost = ElreviaIDE.Services;
            object[] saved = { EcoIdeIntegration.GetService(typeof(IIdeService)), EcoIdeIntegration.GetService(typeof(IModelService)), EcoIdeIntegration.GetService(typeof(IMessageService)) };
            ElreviaIDE.Services = host;
            EcoIdeIntegration.RegisterService(typeof(IIdeService), host);
            EcoIdeIntegration.RegisterService(typeof(IModelService), host);
            EcoIdeIntegration.RegisterService(typeof(IMessageService), null);
            PersistenceMapperBdp mapper = new PersistenceMapperBdp();
            mapper.Connection = new BdpConnection("provider=MSSQL;hostname=127.0.0.1;database=ecotest;username=ecotest;password=ecotest");

            // The loader's registration puts the tool into the EcoSpace designer's toolbox.
            Db2EcoTool.IDERegister();
            DBToolBase tool = Array.Find(EcoSpaceDesignerToolbox.Tools, t => t is Db2EcoTool);
            // The user goes through the wizard's pages with the settings the tool found, then Finish.
            Exception failed = null;
            IDomainMap domain = null;
            List<string> databases = new List<string>();
            Timer user = new Timer();
            user.Interval = 100;
            user.Tick += delegate
            {
                Form wizard = null;
                foreach (Form form in Application.OpenForms)
                    if (form is WrapDbWizardForm && form.Visible)
                        wizard = form;
                if (wizard == null)
                    return;
                user.Stop();
                try
                {
                    foreach (Control c in wizard.Controls)
                        foreach (Control field in c.Controls)
                            if (field is ComboBox && ((ComboBox)field).Items.Contains("MSSqlServer"))
                                foreach (object item in ((ComboBox)field).Items)
                                    databases.Add((string)item);
                    foreach (string caption in new string[] { "Next >", "Next >", "Next >", "Finish" })
                        foreach (Control c in wizard.Controls)
                            if (c is Button && c.Text == caption)
                                ((Button)c).PerformClick();
                    domain = ((WrapDbWizardForm)wizard).DomainMap;
                }
                catch (Exception e)
                {
                    failed = e;
                    wizard.Close();
                }
            };
            WrapDbWizardForm.m_Debug = true;
            user.Start();
            try
            {
                tool.Execute(new ExecuteArgs(mapper, null));
            }
            finally
            {
                user.Dispose();
                WrapDbWizardForm.m_Debug = false;
                ElreviaIDE.Services = savedHost;
                EcoIdeIntegration.RegisterService(typeof(IIdeService), saved[0]);
                EcoIdeIntegration.RegisterService(typeof(IModelService), saved[1]);
                EcoIdeIntegration.RegisterService(typeof(IMessageService), saved[2]);
            }
            Assert.Null(failed);
            // The tables, their column types and keys were read, and the OR mapping written into the project.
            ITableMap car = domain.GetSourceMap().GetTableMap("Car");
            Assert.Equal(DbType.Decimal, car.GetColumnMap("Price").DataType);
            Assert.Equal(DbType.Date, domain.GetSourceMap().GetTableMap("Owner").GetColumnMap("Born").DataType);
            Assert.True(car.GetColumnMap("Id").IsPrimaryKey);
            string mapping = host.Files["/tmp/Shop/ecotestOrMapping.xml"];
            Assert.Contains("<SingleLink Name=\"Owner\" Alias=\"Car_1\" Columns=\"OwnerId\"", mapping);
            // Each database the wizard offers has a reader in its service.
            foreach (string database in databases)
                Assert.NotNull(new Db2EcoService().GetSourceToTables((SourceTypeEnum)Enum.Parse(typeof(SourceTypeEnum), database), ProviderTypeEnum.Bdp));
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            {
                con.Open();
                using (MySqlConnector.MySqlCommand drop = new MySqlConnector.MySqlCommand("DROP TABLE Car, Owner", con))
                    drop.ExecuteNonQuery();
            }
        }
    }
}
