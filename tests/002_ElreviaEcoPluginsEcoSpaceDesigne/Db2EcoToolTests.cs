using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using System.Windows.Forms;
using BraraNia.ObjectMapper.EcoGui;
using Eco.Handles.Design;
using Eco.Persistence;
using Elrevia.Data.Provider;
using Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins;
using IdeHost;
using Xunit;

namespace Tests.Db2Eco
{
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
                // The table list becomes a script: foreign key checks off, drop every table,
                // checks back on, then create the two tables the tool reads.
                tables.Insert(0, "SET FOREIGN_KEY_CHECKS = 0");
                foreach (string sql in tables.ToArray())
                    tables[tables.IndexOf(sql)] = sql.StartsWith("SET ") ? sql : "DROP TABLE `" + sql + "`";
                tables.Add("SET FOREIGN_KEY_CHECKS = 1");
                tables.Add("CREATE TABLE Owner (Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40) NOT NULL, Born DATE)");
                // The foreign key on OwnerId is what becomes the Owner single link checked at the
                // end.
                tables.Add("CREATE TABLE Car (Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Make VARCHAR(30), Price DECIMAL(10,2), OwnerId INT, " +
                    "CONSTRAINT FK_Car_Owner FOREIGN KEY (OwnerId) REFERENCES Owner (Id))");
                foreach (string sql in tables)
                    using (MySqlConnector.MySqlCommand command = new MySqlConnector.MySqlCommand(sql, con))
                        command.ExecuteNonQuery();
            }
            // The host with the package's IDE and model services; the user has the project's EcoSpace unit open.
            Tests.EcoIde.IdeHostSetup.Start();
            // A fresh folder per run, so an OR mapping file left by an earlier run is never read
            // back.
            string dir = Path.Combine(Path.GetTempPath(), "Db2Eco-" + Guid.NewGuid().ToString("N"), "Shop");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ShopEcoSpace.cs"), "");
            File.WriteAllText(Path.Combine(dir, "Shop.bdsproj"), "<Project Personality=\"CSharp.Personality\"><File Name=\"ShopEcoSpace.cs\"/></Project>");
            HostProject project = Host.OpenProject(Path.Combine(dir, "Shop.bdsproj"));
            // The host's idle work after the project change runs now, not inside the wizard's modal loop.
            Application.RaiseIdle(EventArgs.Empty);
            Host.Modules.OpenModule(Path.Combine(dir, "ShopEcoSpace.cs"));
            PersistenceMapperBdp mapper = new PersistenceMapperBdp();
            mapper.Connection = new BdpConnection("provider=MSSQL;hostname=127.0.0.1;database=ecotest;username=ecotest;password=ecotest");

            // The loader's registration puts the tool into the EcoSpace designer's toolbox.
            Db2EcoTool.IDERegister();
            DBToolBase tool = Array.Find(EcoSpaceDesignerToolbox.Tools, t => t is Db2EcoTool);
            // The user goes through the wizard's pages with the settings the tool found, then Finish.
            Exception failed = null;
            IDomainMap domain = null;
            List<string> databases = new List<string>();
            // The wizard is modal, and Execute blocks until it closes. This timer ticks inside the
            // modal loop and plays the user.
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
                // Stopped before clicking, so another tick cannot start while the buttons are
                // being pressed.
                user.Stop();
                try
                {
                    // The combo that lists MSSqlServer offers the database kinds. Its items are
                    // kept for the check after the wizard.
                    foreach (Control c in wizard.Controls)
                        foreach (Control field in c.Controls)
                            if (field is ComboBox && ((ComboBox)field).Items.Contains("MSSqlServer"))
                                foreach (object item in ((ComboBox)field).Items)
                                    databases.Add((string)item);
                    // Three pages, then Finish. Each caption is searched for again, since the
                    // controls change after every click.
                    foreach (string caption in new string[] { "Next >", "Next >", "Next >", "Finish" })
                        foreach (Control c in wizard.Controls)
                            if (c is Button && c.Text == caption)
                                ((Button)c).PerformClick();
                    domain = ((WrapDbWizardForm)wizard).DomainMap;
                }
                catch (Exception e)
                {
                    // A failure is kept and the wizard closed, so Execute returns and the assert
                    // below can report it.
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
                // Restores the timer, the debug flag and the project even if Execute throws.
                user.Dispose();
                WrapDbWizardForm.m_Debug = false;
                project.Close(true);
            }
            Assert.Null(failed);
            // The tables, their column types and keys were read, and the OR mapping written into the project.
            ITableMap car = domain.GetSourceMap().GetTableMap("Car");
            Assert.Equal(DbType.Decimal, car.GetColumnMap("Price").DataType);
            Assert.Equal(DbType.Date, domain.GetSourceMap().GetTableMap("Owner").GetColumnMap("Born").DataType);
            Assert.True(car.GetColumnMap("Id").IsPrimaryKey);
            string mapping = File.ReadAllText(Path.Combine(dir, "ecotestOrMapping.xml"));
            Assert.Contains("<SingleLink Name=\"Owner\" Alias=\"Car_1\" Columns=\"OwnerId\"", mapping);
            // Each database the wizard offers has a reader in its service.
            foreach (string database in databases)
                Assert.NotNull(new Db2EcoService().GetSourceToTables((SourceTypeEnum)Enum.Parse(typeof(SourceTypeEnum), database), ProviderTypeEnum.Bdp));
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            {
                con.Open();
                // Removes the tables again so they are not left behind for other tests.
                using (MySqlConnector.MySqlCommand drop = new MySqlConnector.MySqlCommand("DROP TABLE Car, Owner", con))
                    drop.ExecuteNonQuery();
            }
        }
    }
}
