using System.Collections;
using System.Data;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using BraraNia.ObjectMapper.EcoGui;
using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Eco;
using Eco.Persistence.ORMapping;
using Xunit;

namespace Tests.NPersist
{
    public class WrapDatabaseTests
    {
        private static void Column(ITableMap table, string name, DbType type, bool key, string foreignTable)
        {
            ColumnMap column = new ColumnMap();
            column.Name = name;
            column.DataType = type;
            column.IsPrimaryKey = key;
            column.IsAutoIncrease = key;
            column.Precision = type == DbType.AnsiString ? 50 : 0;
            if (foreignTable != null)
            {
                column.IsForeignKey = true;
                column.PrimaryKeyTable = foreignTable;
                column.PrimaryKeyColumn = "id";
            }
            column.TableMap = table;
        }

        [Fact]
        public void TablesBecomeClassesAndAnOrMapping()
        {
            WizardSettings settings = new WizardSettings();
            settings.Name = "Shop";
            settings.ConnectionString = "";
            settings.Database = "MySql";
            settings.Provider = "Bdp";
            IDomainMap domain = new DomainMap();
            domain.Name = settings.Name;
            SettingsService.ApplySettings(domain, settings);
            TableMap customers = new TableMap();
            customers.Name = "customers";
            customers.SourceMap = domain.GetSourceMap();
            Column(customers, "id", DbType.Int32, true, null);
            Column(customers, "name", DbType.AnsiString, false, null);
            TableMap orders = new TableMap();
            orders.Name = "orders";
            orders.SourceMap = domain.GetSourceMap();
            Column(orders, "id", DbType.Int32, true, null);
            Column(orders, "customer_id", DbType.Int32, false, "customers");

            TransformationServices.GenerateClassModel(domain, true, new ArrayList());
            Hashtable taken = new Hashtable();
            ORMappingDefinition mapping = XmlService.EcoToXml(new NPersistToEco().ConvertDomainModel(domain, ref taken), domain);
            Assert.Contains("customer_id", new ORMappingXmlGenerator().GenerateMappingXmlString(mapping));
            mapping.Validate(null, null);
            Assert.False(mapping.HasErrors);
            Assert.Equal("Customer", ((SingleLinkDefinition)mapping.Classes["Order"].Features["Customer"]).OtherEnd.Name);
        }
    }
}
