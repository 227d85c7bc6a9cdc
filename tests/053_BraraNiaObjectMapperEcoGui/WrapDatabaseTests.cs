using System.Collections;
using System.Data;
using System.Linq;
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
        /// <summary>
        /// Key columns are auto-increasing too. AnsiString columns get precision 50 and all others
        /// 0. A non-null foreignTable makes the column a foreign key to that table's id column.
        /// </summary>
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
            // This runs before any table is built, because each table takes its source map from
            // domain.GetSourceMap().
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
            // customer_id references customers.id, and this is the foreign key that must turn into
            // the Customer link on Order.
            Column(orders, "customer_id", DbType.Int32, false, "customers");

            TransformationServices.GenerateClassModel(domain, true, new ArrayList());
            Hashtable taken = new Hashtable();
            // The converted Eco model becomes an OR mapping definition over the same domain, and
            // the generated XML is expected to name the foreign key column.
            ORMappingDefinition mapping = XmlService.EcoToXml(new NPersistToEco().ConvertDomainModel(domain, ref taken), domain);
            Assert.Contains("customer_id", new ORMappingXmlGenerator().GenerateMappingXmlString(mapping));
            mapping.Validate(null, null);
            // The mapping passes validation with no errors.
            Assert.False(mapping.HasErrors);
            // The foreign key became a single link on Order whose other end is named Customer.
            Assert.Equal("Customer", ((SingleLinkDefinition)mapping.Classes["Order"].Features["Customer"]).OtherEnd.Name);
        }

        /// <summary>A class Party with the key Id on table parties, whose type column kind is part of the primary key.</summary>
        private static IDomainMap PartyDomain()
        {
            WizardSettings settings = new WizardSettings();
            settings.Name = "Shop";
            settings.ConnectionString = "";
            settings.Database = "MySql";
            settings.Provider = "Bdp";
            IDomainMap domain = new DomainMap();
            domain.Name = settings.Name;
            SettingsService.ApplySettings(domain, settings);
            TableMap parties = new TableMap();
            parties.Name = "parties";
            parties.SourceMap = domain.GetSourceMap();
            Column(parties, "id", DbType.Int32, true, null);
            // kind is a second key column, so the primary key has two columns.
            Column(parties, "kind", DbType.AnsiString, true, null);
            // The helper marks every key column auto-increasing. kind holds the type value, so
            // that flag is cleared for it.
            parties.GetColumnMap("kind").IsAutoIncrease = false;
            ClassMap party = new ClassMap();
            party.Name = "Party";
            party.Table = "parties";
            // Rows whose kind is P belong to Party.
            party.TypeColumn = "kind";
            party.TypeValue = "P";
            party.DomainMap = domain;
            PropertyMap id = new PropertyMap();
            id.Name = "Id";
            id.Column = "id";
            id.DataType = "Int32";
            id.IsIdentity = true;
            id.ClassMap = party;
            return domain;
        }

        [Fact]
        public void AKeyTypeColumnIsTypedFromItsOwnColumn()
        {
            Hashtable taken = new Hashtable();
            EcoClass party = (EcoClass)new NPersistToEco().ConvertDomainModel(PartyDomain(), ref taken).EcoClasses[0];

            // The key signature lists both key columns in order. id gives Int32, and kind gives
            // String from its own AnsiString column, since no property maps it.
            Assert.Equal("Int32, String", ((EcoKey)party.EcoKeys[0]).Signature);
        }

        [Fact]
        public void EveryAdditionalAliasOfAClassIsAdded()
        {
            IDomainMap domain = PartyDomain();
            // Two aliases sit in one metadata string, and each of them must become an alias.
            domain.GetClassMap("Party").SetMetaData("Eco.AdditionalAliases", "<Alias Name=\"Archive\" Table=\"old_parties\" /><Alias Name=\"Copy\" Table=\"party_copies\" />");
            Hashtable taken = new Hashtable();
            EcoClass party = (EcoClass)new NPersistToEco().ConvertDomainModel(domain, ref taken).EcoClasses[0];

            // The class's own alias Party_1 comes first, followed by the additional aliases in the
            // order they are written.
            Assert.Equal(new[] { "Party_1", "Archive", "Copy" }, party.EcoAliases.Cast<EcoAlias>().Select(a => a.Name).ToArray());
            // Each additional alias keeps its own table.
            Assert.Equal("party_copies", ((EcoAlias)party.EcoAliases[2]).Table);
        }

        /// <summary>A class Person (Id, Name) on table people and its subclass Customer (Email) on the same table.</summary>
        private static IDomainMap InheritingDomain()
        {
            WizardSettings settings = new WizardSettings();
            settings.Name = "Shop";
            settings.ConnectionString = "";
            settings.Database = "MySql";
            settings.Provider = "Bdp";
            IDomainMap domain = new DomainMap();
            domain.Name = settings.Name;
            SettingsService.ApplySettings(domain, settings);
            TableMap people = new TableMap();
            people.Name = "people";
            people.SourceMap = domain.GetSourceMap();
            Column(people, "id", DbType.Int32, true, null);
            Column(people, "name", DbType.AnsiString, false, null);
            Column(people, "email", DbType.AnsiString, false, null);
            ClassMap person = new ClassMap();
            person.Name = "Person";
            person.Table = "people";
            person.DomainMap = domain;
            ClassMap customer = new ClassMap();
            customer.Name = "Customer";
            customer.InheritsClass = "Person";
            customer.DomainMap = domain;
            // Each row gives the owning class, property name, column and data type.
            foreach (string[] p in new[] { new[] { "Person", "Id", "id", "System.Int32" }, new[] { "Person", "Name", "name", "System.String" }, new[] { "Customer", "Email", "email", "System.String" } })
            {
                PropertyMap property = new PropertyMap();
                property.Name = p[1];
                property.Column = p[2];
                property.DataType = p[3];
                // Only Id is marked as identity.
                property.IsIdentity = p[1] == "Id";
                property.ClassMap = p[0] == "Person" ? person : customer;
            }
            return domain;
        }

        [Fact]
        public void GeneratedCodeOfASubclassNumbersItsMembersAfterItsSuperclassesAndHandsThoseOn()
        {
            Hashtable taken = new Hashtable();
            string code = new NPersistToEcoCodeCs().NPersistToEcoCode(InheritingDomain(), ref taken);

            // Person's code comes before Customer's, so cutting at Customer's declaration
            // separates the two classes.
            string customerCode = code.Substring(code.IndexOf("public class Customer : Person"));
            // Customer's member indexes start right after all of Person's. If Person counts two
            // members from 0, Customer's first index is 2.
            Assert.Contains("CustomerFirstMember = (Person.PersonFirstMember + Person.PersonMemberCount);", customerCode);
            // Indexes below Customer's range are handed to the superclass, both when reading and
            // when writing.
            Assert.Contains("return base.get_MemberByIndex(index);", customerCode);
            Assert.Contains("base.set_MemberByIndex(index, value);", customerCode);
            string personCode = code.Substring(0, code.IndexOf("public class Customer : Person"));
            Assert.Contains("PersonFirstMember = 0;", personCode);
            // Person has no superclass here, so its numbering starts at 0 and it never calls base.
            Assert.DoesNotContain("base.get_MemberByIndex", personCode);
        }

        [Fact]
        public void GeneratedDelphiCodeOfASubclassNumbersItsMembersAfterItsSuperclassesAndHandsThoseOn()
        {
            Hashtable taken = new Hashtable();
            string code = new NPersistToEcoCodeDelphi().NPersistToEcoCode(InheritingDomain(), ref taken);

            // The Delphi form leaves PersonFirstMember out of the sum. Since that value is 0, it
            // gives the same number as the C# sum.
            Assert.Contains("const CustomerFirstMember = Person.PersonMemberCount;", code);
            Assert.Contains("const PersonFirstMember = 0;", code);
            string customerGet = code.Substring(code.IndexOf("function Customer.get_MemberByIndex"));
            // The body is cut at the first "end;" followed by a blank line with CRLF endings, so
            // the inherited call must sit inside Customer's own method.
            Assert.Contains("result := inherited get_MemberByIndex(index);", customerGet.Substring(0, customerGet.IndexOf("end;\r\n\r\n")));
            string customerSet = code.Substring(code.IndexOf("procedure Customer.set_MemberByIndex"));
            Assert.Contains("inherited set_MemberByIndex(index, value);", customerSet.Substring(0, customerSet.IndexOf("end;\r\n\r\n")));
        }
    }
}
