using System.Collections;
using System.Data;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using BraraNia.NPersist.Framework.Persistence;
using BraraNia.NPersist.Framework.Persistence.NPath;
using Xunit;

namespace Tests.NPersist
{
    public class NPathTests
    {
        /// <summary>
        /// The column is attached only by setting TableMap, so the table is the only way to reach
        /// it and nothing is returned.
        /// </summary>
        private static void Column(ITableMap table, string name, DbType type, bool key)
        {
            ColumnMap column = new ColumnMap();
            column.Name = name;
            column.DataType = type;
            column.IsPrimaryKey = key;
            column.TableMap = table;
        }

        /// <summary>
        /// The property is returned so a caller can set IsIdentity or ReferenceType after it is
        /// attached.
        /// </summary>
        private static IPropertyMap Property(IClassMap owner, string name, string column, string type)
        {
            PropertyMap property = new PropertyMap();
            property.Name = name;
            property.Column = column;
            property.DataType = type;
            property.ClassMap = owner;
            return property;
        }

        [Fact]
        public void NPathQueryBecomesSql()
        {
            IDomainMap domain = new DomainMap();
            domain.Name = "Shop";
            ISourceMap source = new SourceMap();
            source.Name = "ShopSource";
            source.SourceType = SourceTypeEnum.MSSqlServer;
            source.Schema = "dbo";
            source.DomainMap = domain;
            // The domain refers to its source by name, so the name is set on the source first.
            domain.Source = source.Name;
            ITableMap table = new TableMap();
            table.Name = "Customers";
            table.SourceMap = source;
            Column(table, "Id", DbType.Int32, true);
            Column(table, "Name", DbType.String, false);
            IClassMap customer = new ClassMap();
            customer.Name = "Customer";
            customer.Table = "Customers";
            customer.DomainMap = domain;
            Property(customer, "Id", "Id", "System.Int32").IsIdentity = true;
            Property(customer, "Name", "Name", "System.String");

            Hashtable parameters = new Hashtable();
            // The doubled quote in 'O''Brien' is how SQL escapes a quote, and it passes through
            // unchanged. Select * expands to every mapped column, each qualified as
            // [schema].[table].[column].
            string sql = new NPathEngine().GetNPathSelectClause("Select * From Customer Where Name = 'O''Brien' Order By Name Desc").ToSql(domain, ref parameters);
            Assert.Equal("Select [dbo].[Customers].[Id], [dbo].[Customers].[Name] From [dbo].[Customers] Where ([dbo].[Customers].[Name] = 'O''Brien') Order By [dbo].[Customers].[Name] Desc", sql);
            // An unknown property in the select list throws NPathException instead of producing
            // SQL.
            Assert.Throws<NPathException>(() => new NPathEngine().GetNPathSelectClause("Select Nope From Customer").ToSql(domain));
        }

        [Fact]
        public void AJoinWithoutAWhereClauseKeepsItsCondition()
        {
            IDomainMap domain = new DomainMap();
            domain.Name = "Shop";
            ISourceMap source = new SourceMap();
            source.Name = "ShopSource";
            source.SourceType = SourceTypeEnum.MSSqlServer;
            source.Schema = "dbo";
            source.DomainMap = domain;
            domain.Source = source.Name;
            ITableMap customers = new TableMap();
            customers.Name = "Customers";
            customers.SourceMap = source;
            Column(customers, "Id", DbType.Int32, true);
            Column(customers, "Name", DbType.String, false);
            ITableMap invoices = new TableMap();
            invoices.Name = "Invoices";
            invoices.SourceMap = source;
            Column(invoices, "Id", DbType.Int32, true);
            Column(invoices, "CustomerId", DbType.Int32, false);
            IClassMap customer = new ClassMap();
            customer.Name = "Customer";
            customer.Table = "Customers";
            customer.DomainMap = domain;
            Property(customer, "Id", "Id", "System.Int32").IsIdentity = true;
            Property(customer, "Name", "Name", "System.String");
            IClassMap invoice = new ClassMap();
            invoice.Name = "Invoice";
            invoice.Table = "Invoices";
            invoice.DomainMap = domain;
            Property(invoice, "Id", "Id", "System.Int32").IsIdentity = true;
            // The many-to-one reference maps Customer onto CustomerId, which the join compares
            // with the Customers key Id.
            Property(invoice, "Customer", "CustomerId", "Customer").ReferenceType = ReferenceTypeEnum.ManyToOne;

            // Ordering by Customer.Name pulls in a second table. With no Where clause, the join
            // condition becomes the Where. The select list keeps only Invoices.Id, an explicit Asc
            // is written when no direction is given, and the expected text checks all three.
            string sql = new NPathEngine().GetNPathSelectClause("Select * From Invoice Order By Customer.Name").ToSql(domain);
            Assert.Equal("Select [dbo].[Invoices].[Id] From [dbo].[Invoices], [dbo].[Customers] Where ([dbo].[Invoices].[CustomerId] = [dbo].[Customers].[Id]) Order By [dbo].[Customers].[Name] Asc", sql);
        }
    }
}
