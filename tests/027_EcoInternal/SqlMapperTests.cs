using System;
using System.Collections.Specialized;
using Eco.Handles;
using Eco.Internal;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Services;
using Elrevia.Data.Provider;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    /// <summary>The SQL mappers, evolution and validation of the framework's core, on MariaDB.</summary>
    public partial class DatabaseTests
    {
        [Fact]
        public void ScriptWrittenAfterAnUpdateOnAClosedConnectionIsOnlyWritten()
        {
            TBoldDataBaseEvolutorScript script = new TBoldDataBaseEvolutorScript();
            script.AddSQLStatement("SELECT 1");
            IDatabase closed = new BdpIDatabaseImpl(new BdpConnection(Connection), new SqlDatabaseConfig());
            Assert.Throws<ArgumentException>(() => script.UpdateDatabase(closed, new SqlDatabaseConfig()));
            StringCollection lines = new StringCollection();
            script.GenerateScript(lines, new SqlDatabaseConfig());
            Assert.Contains("SELECT 1", string.Join("\n", System.Linq.Enumerable.Cast<string>(lines)));
        }

        [Fact]
        public void SizeOfAnAssociationIsCountedInTheDatabase()
        {
            PersistenceMapperBdp mapper = Mapper();
            SaveAnnWithCar(mapper);
            DemoSpace space = Open<DemoSpace>(mapper, false);
            ReferenceHandle root = new ReferenceHandle();
            root.EcoSpace = space;
            OclPSHandle inDatabase = new OclPSHandle();
            inDatabase.RootHandle = root;
            inDatabase.Expression = "Person.allInstances->select(Cars->size = 1)";
            inDatabase.Execute();
            Assert.Equal(1, inDatabase.Element.GetAsCollection().Count);
            Assert.Equal("Ann", ((global::Eco.ObjectRepresentation.IObjectInstance)inDatabase.Element.GetAsCollection()[0].AsObject).Properties["Name"].AsObject);
            space.Active = false;
        }

        [Fact]
        public void DataValidatorSuggestsTheIdAndTypeOfARowMissingInItsParentTable()
        {
            PersistenceMapperBdp mapper = Mapper();
            SaveAnnWithCar(mapper);
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            using (MySqlConnector.MySqlCommand delete = new MySqlConnector.MySqlCommand("DELETE FROM Root WHERE BOLD_ID = 3", con))
            {
                con.Open();
                delete.ExecuteNonQuery();
            }
            IDatabase db = new BdpIDatabaseImpl(new BdpConnection(Connection), mapper.SqlDatabaseConfig);
            db.Open();
            global::Eco.Internal.DefaultImpl.PersistenceMapperWithIDatabase pm = (global::Eco.Internal.DefaultImpl.PersistenceMapperWithIDatabase)new global::Eco.Internal.DefaultImpl.PersistenceHandleDbImpl().GetPersistenceMapper((ITypeSystemService)new DemoSpace().GetEcoService(typeof(ITypeSystemService)), db, mapper.SqlDatabaseConfig, mapper.EffectiveRunTimeMappingProvider, TimeSpan.Zero, null);
            TBoldDbDataValidator validator = new TBoldDbDataValidator(db, pm.SystemPersistenceMapper);
            Assert.False(validator.Execute());
            db.Close();
            Assert.Contains("INSERT INTO Root (BOLD_ID, BOLD_TYPE) VALUES (3, 2)", string.Join("\n", System.Linq.Enumerable.Cast<string>(validator.Remedy)));
        }
    }
}
