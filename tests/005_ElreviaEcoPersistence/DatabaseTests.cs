using System;
using System.Collections.Generic;
using Eco.DataRepresentation;
using Eco.Handles;
using Eco.Internal.DefaultImpl;
using Eco.ObjectRepresentation;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Services;
using Eco.UmlRt;
using Elrevia.Data.Provider;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    /// <summary>The framework's persistence on MariaDB (started on 127.0.0.1 by .ci/mariadb).</summary>
    public partial class DatabaseTests
    {
        private const string Connection = "provider=MySQL;hostname=127.0.0.1;database=ecotest;username=ecotest;password=ecotest";

        public DatabaseTests()
        {
            // Each test starts on an empty database.
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            {
                con.Open();
                List<string> tables = new List<string>();
                using (MySqlConnector.MySqlCommand show = new MySqlConnector.MySqlCommand("SHOW TABLES", con))
                using (MySqlConnector.MySqlDataReader reader = show.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
                foreach (string table in tables)
                    using (MySqlConnector.MySqlCommand drop = new MySqlConnector.MySqlCommand("DROP TABLE `" + table + "`", con))
                        drop.ExecuteNonQuery();
            }
        }

        private static PersistenceMapperBdp Mapper()
        {
            PersistenceMapperBdp mapper = new PersistenceMapperBdp();
            mapper.Connection = new BdpConnection(Connection);
            DatabaseEngineInitializer.InitializeDbEngineSettings(DataBaseEngine.MySql5, mapper.SqlDatabaseConfig);
            return mapper;
        }

        private static T Open<T>(PersistenceMapperBdp mapper, bool locking) where T : DefaultEcoSpace, new()
        {
            T space = new T();
            space.PersistenceMapper = mapper;
            space.OptimisticLocking = locking;
            space.Active = true;
            return space;
        }

        private static IObjectInstance New(IEcoServiceProvider space, string className)
        {
            IClass type = (IClass)((ITypeSystemService)space.GetEcoService(typeof(ITypeSystemService))).TypeSystem.GetClassifierByName(className);
            return ((IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService))).CreateNewObject(type);
        }

        private static void Save(IEcoServiceProvider space)
        {
            IObjectList dirty = ((IDirtyListService)space.GetEcoService(typeof(IDirtyListService))).AllDirtyObjects();
            ((IPersistenceService)space.GetEcoService(typeof(IPersistenceService))).UpdateDatabaseWithList(dirty);
        }

        private static IElement Eval(IEcoServiceProvider space, string expression)
        {
            return ((IOclService)space.GetEcoService(typeof(IOclService))).Evaluate(null, expression);
        }

        private static IObjectInstance Person(IEcoServiceProvider space, string name)
        {
            return (IObjectInstance)Eval(space, "Person.allInstances->select(Name = '" + name + "')").GetAsCollection()[0].AsObject;
        }

        private static void SaveAnnWithCar(PersistenceMapperBdp mapper)
        {
            mapper.CreateDataBaseSchema((ITypeSystemService)new DemoSpace().GetEcoService(typeof(ITypeSystemService)), new DefaultCleanPsConfig(true));
            DemoSpace space = Open<DemoSpace>(mapper, false);
            IObjectInstance ann = New(space, "Person");
            ann.Properties["Name"].AsObject = "Ann";
            ann.Properties["Age"].AsObject = 40;
            IObjectInstance bob = New(space, "Person");
            bob.Properties["Name"].AsObject = "Bob";
            bob.Properties["Age"].AsObject = 25;
            IObjectInstance car = New(space, "Car");
            car.Properties["Make"].AsObject = "Volvo";
            car.Properties["Owner"].AsObject = ann;
            Save(space);
            space.Active = false;
        }

        [Fact]
        public void SchemaSaveFetchUpdateDeleteAndOptimisticLocking()
        {
            PersistenceMapperBdp mapper = Mapper();
            SaveAnnWithCar(mapper);

            DemoSpace fetched = Open<DemoSpace>(mapper, false);
            Assert.Equal("Ann", Eval(fetched, "Car.allInstances->first.Owner.Name").AsObject);
            Assert.Equal(1, Eval(fetched, "Person.allInstances->select(Name = 'Ann')->first.Cars->size").AsObject);
            // A derived attribute is not stored: it has no column, and is derived after the fetch.
            Assert.Equal(0, ColumnCount("CarCount"));
            Assert.Equal(1, Person(fetched, "Ann").Properties["CarCount"].AsObject);
            fetched.Active = false;

            DemoSpace first = Open<DemoSpace>(mapper, true);
            DemoSpace second = Open<DemoSpace>(mapper, true);
            IObjectInstance annInSecond = Person(second, "Ann");
            Assert.Equal(40, annInSecond.Properties["Age"].AsObject);
            Person(first, "Ann").Properties["Age"].AsObject = 41;
            Save(first);
            annInSecond.Properties["Age"].AsObject = 50;
            Assert.Throws<OptimisticLockException>(() => Save(second));
            Person(first, "Bob").Delete();
            Save(first);
            first.Active = false;

            DemoSpace after = Open<DemoSpace>(mapper, false);
            Assert.Equal(1, Eval(after, "Person.allInstances->size").AsObject);
            Assert.Equal(41, Person(after, "Ann").Properties["Age"].AsObject);
            after.Active = false;
        }

        [Fact]
        public void OclQueryIsEvaluatedInTheDatabase()
        {
            PersistenceMapperBdp mapper = Mapper();
            SaveAnnWithCar(mapper);
            DemoSpace space = Open<DemoSpace>(mapper, false);
            const string query = "Person.allInstances->select(Age > 30)";

            ReferenceHandle root = new ReferenceHandle();
            root.EcoSpace = space;
            OclPSHandle inDatabase = new OclPSHandle();
            inDatabase.RootHandle = root;
            inDatabase.Expression = query;
            inDatabase.Execute();
            IElementCollection found = inDatabase.Element.GetAsCollection();
            IElementCollection inMemory = Eval(space, query).GetAsCollection();
            Assert.Equal(inMemory.Count, found.Count);
            Assert.Equal("Ann", ((IObjectInstance)found[0].AsObject).Properties["Name"].AsObject);
            space.Active = false;
        }

        [Fact]
        public void SchemaIsEvolvedAndValidatedAgainstTheModel()
        {
            PersistenceMapperBdp mapper = Mapper();
            SaveAnnWithCar(mapper);
            ITypeSystemService evolvedModel = (ITypeSystemService)new Evolved.EvolvedSpace().GetEcoService(typeof(ITypeSystemService));
            PersistenceMapperBdp evolving = Mapper();
            Assert.False(Valid(evolving, evolvedModel));

            global::Eco.Internal.DefaultImpl.IDBEvolutor evolutor = evolving.GetEvolutor(evolvedModel);
            evolutor.CalculateScript();
            evolutor.ExecuteScript();
            evolving.ReturnEvolutor(evolutor);
            Assert.True(Valid(evolving, evolvedModel));

            Evolved.EvolvedSpace space = Open<Evolved.EvolvedSpace>(evolving, false);
            Assert.Equal("Ann", Eval(space, "Car.allInstances->first.Owner.Name").AsObject);
            New(space, "Garage").Properties["Name"].AsObject = "Central";
            Person(space, "Ann").Properties["Email"].AsObject = "ann@example.org";
            Save(space);
            space.Active = false;
            Evolved.EvolvedSpace reread = Open<Evolved.EvolvedSpace>(evolving, false);
            Assert.Equal("Central", Eval(reread, "Garage.allInstances->first.Name").AsObject);
            Assert.Equal("ann@example.org", Person(reread, "Ann").Properties["Email"].AsObject);
            reread.Active = false;
        }

        [Fact]
        public void ConnectionGivenBackInATransactionWakesTheCallerWaitingForOne()
        {
            LeavesTransactionOpen inner = new LeavesTransactionOpen();
            IPersistenceMapper adapter = new PersistenceMapperAdapter(inner, Mapper());
            System.Threading.Tasks.Task second = null;
            inner.During = () => { second = System.Threading.Tasks.Task.Run(() => adapter.VersionForTime(DateTime.Now, out int v)); System.Threading.Thread.Sleep(500); };
            Assert.Throws<ArgumentException>(() => adapter.VersionForTime(DateTime.Now, out int version));
            Assert.True(second.Wait(10000));
        }

        [Fact]
        public void SharerWhoseProviderFailedCanBeGivenAnotherProvider()
        {
            PersistenceMapperSharer sharer = new PersistenceMapperSharer();
            Assert.ThrowsAny<Exception>(() => sharer.GetPersistenceMapper(null));
            sharer.MapperProviderType = typeof(PersistenceMapperProvider);
        }

        private static long ColumnCount(string column)
        {
            using (MySqlConnector.MySqlConnection con = new MySqlConnector.MySqlConnection("Server=127.0.0.1;Database=ecotest;User ID=ecotest;Password=ecotest"))
            using (MySqlConnector.MySqlCommand count = new MySqlConnector.MySqlCommand("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND COLUMN_NAME = @column", con))
            {
                con.Open();
                count.Parameters.AddWithValue("@column", column);
                return (long)count.ExecuteScalar();
            }
        }

        private static bool Valid(PersistenceMapperBdp mapper, ITypeSystemService model)
        {
            global::Eco.Persistence.Connection.IDatabase db = new global::Eco.Persistence.Connection.BdpIDatabaseImpl(new BdpConnection(Connection), mapper.SqlDatabaseConfig);
            db.Open();
            try
            {
                global::Eco.Internal.DefaultImpl.PersistenceMapperWithIDatabase pm = (global::Eco.Internal.DefaultImpl.PersistenceMapperWithIDatabase)new global::Eco.Internal.DefaultImpl.PersistenceHandleDbImpl().GetPersistenceMapper(model, db, mapper.SqlDatabaseConfig, mapper.EffectiveRunTimeMappingProvider, TimeSpan.Zero, null);
                return new global::Eco.Internal.TBoldDbStructureValidator(db, pm.SystemPersistenceMapper).Execute();
            }
            finally
            {
                db.Close();
            }
        }
    }

    /// <summary>A mapper that leaves a transaction open on the connection it is lent, once, and meanwhile runs During.</summary>
    internal class LeavesTransactionOpen : IPersistenceMapperWithIDatabase
    {
        public Action During;
        public void VersionForTime(IDatabase database, DateTime clockTime, out int version)
        {
            version = 0;
            Action during = During;
            During = null;
            if (during == null)
                return;
            database.StartTransaction();
            during();
        }
        public void Fetch(IDatabase database, ObjectIdList idList, out Datablock datablock, int[] memberIdList) { throw new NotSupportedException(); }
        public void FetchIDListWithCondition(IDatabase database, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset) { throw new NotSupportedException(); }
        public void TimeForVersion(IDatabase database, int version, out DateTime clockTime) { throw new NotSupportedException(); }
        public void Update(IDatabase database, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink) { throw new NotSupportedException(); }
        public void Fetch(IDatabaseCollection databases, ObjectIdList idList, out Datablock datablock, int[] memberIdList, global::Eco.Framework.FetchStrategy fetchStrategy) { throw new NotSupportedException(); }
        public void FetchIDListWithCondition(IDatabaseCollection databases, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset) { throw new NotSupportedException(); }
        public void Update(IDatabaseCollection databases, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink) { throw new NotSupportedException(); }
    }

    /// <summary>The framework's SQL building, without a database.</summary>
    public class SqlBuildingTests
    {
        [Fact]
        public void SelectWithAnAliasThatCannotBeJoinedFailsInsteadOfHanging()
        {
            // Two tables of a mapping that share no key: Garage cannot be joined to Person.
            TSelectQuery select = new TSelectQuery(new SqlDatabaseConfig());
            global::Eco.Persistence.ORMapping.AliasDefinition person = new global::Eco.Persistence.ORMapping.AliasDefinition("Person", new global::Eco.Persistence.ORMapping.TableDefinition(null, "Person"));
            person.IsMainAlias = true;
            select.AddAlias(person);
            select.AddAlias(new global::Eco.Persistence.ORMapping.AliasDefinition("Garage", new global::Eco.Persistence.ORMapping.TableDefinition(null, "Garage")));
            System.Threading.Tasks.Task run = System.Threading.Tasks.Task.Run(() => select.GenerateSql(null, null, null, false, null, null));
            Assert.True(System.Threading.Tasks.Task.WaitAny(new System.Threading.Tasks.Task[] { run }, 10000) == 0);
            Assert.IsType<global::Eco.Exceptions.EcoException>(run.Exception.InnerException);
        }
    }
}
