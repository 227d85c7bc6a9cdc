using System.ComponentModel;
using System.Data;
using System.Globalization;
using Elrevia.Vcl;
using Xunit;

namespace Tests.Vcl
{
    public class ConnectorTests
    {
        [Fact]
        public void AdoNetConnectorNavigatesEditsPostsAndCancels()
        {
            DataTable table = new DataTable("people");
            table.Columns.Add("Id", typeof(int));
            // Name is required, so posting a row without one fails.
            table.Columns.Add("Name", typeof(string)).AllowDBNull = false;
            table.Rows.Add(1, "Ann");
            table.Rows.Add(2, "Bob");
            new DataSet().Tables.Add(table);

            TADONETConnector ds = new TADONETConnector(null);
            ds.DataTable = table;
            ds.Open();
            Assert.Equal(2, ds.RecordCount);
            // Rows are visited in the order they were added, so Next lands on Bob.
            ds.Next();
            Assert.Equal("Bob", ds.FieldByName("Name").AsString);

            ds.Edit();
            ds.FieldByName("Name").AsString = "Bobby";
            ds.Post();
            // Post writes straight through to the DataTable row.
            Assert.Equal("Bobby", table.Rows[1]["Name"]);

            ds.Edit();
            ds.FieldByName("Name").AsString = "Zed";
            // Cancel restores the last posted value.
            ds.Cancel();
            Assert.Equal("Bobby", ds.FieldByName("Name").AsString);

            // A required field left empty is refused, and the record stays in insert.
            ds.Append();
            ds.FieldByName("Id").AsInteger = 3;
            // The appended row has no Name, which the column does not allow.
            Assert.Throws<EDatabaseError>(() => ds.Post());
            Assert.Equal(TDataSetState.dsInsert, ds.State);
            // Cancel drops the appended row, so the table keeps its two rows.
            ds.Cancel();
            Assert.Equal(2, table.Rows.Count);
        }

        private static DataTable People()
        {
            DataTable table = new DataTable("people");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "Ann");
            table.Rows.Add(2, "Bob");
            table.Rows.Add(3, "Cy");
            new DataSet().Tables.Add(table);
            return table;
        }

        [Fact]
        public void AdoNetConnectorFindFirstHonoursTheFilterWhenNotFiltered()
        {
            TADONETConnector ds = new TADONETConnector(null);
            ds.DataTable = People();
            // Filter is set but not switched on. All three rows are counted, yet FindFirst still
            // goes by the filter.
            ds.Filter = "Name = 'Cy'";
            ds.Open();
            Assert.Equal(3, ds.RecordCount);
            Assert.True(ds.FindFirst());
            Assert.Equal("Cy", ds.FieldByName("Name").AsString);
        }

        [Fact]
        public void AdoNetConnectorKeepsADescendingSortAcrossReopen()
        {
            TADONETConnector ds = new TADONETConnector(null);
            ds.DataTable = People();
            ds.Open();
            // Setting the sort on an open connector moves to the first row in the new order: Cy,
            // Bob, Ann.
            ds.Sort = "Name DESC";
            Assert.Equal("Cy", ds.FieldByName("Name").AsString);
            ds.Close();
            // The sort stays on the connector, so reopening shows the same order.
            ds.Open();
            Assert.Equal("Cy", ds.FieldByName("Name").AsString);
        }

        [Fact]
        public void AdoNetConnectorBuildsItsTableFromPersistentFields()
        {
            // No DataTable is given; Open builds one with a column for each persistent field.
            TADONETConnector ds = new TADONETConnector(null);
            TIntegerField id = new TIntegerField(null);
            id.FieldName = "Id";
            id.DataSet = ds;
            TStringField name = new TStringField(null);
            name.FieldName = "Name";
            name.DataSet = ds;
            ds.Open();
            ds.Append();
            id.AsInteger = 1;
            name.AsString = "Ann";
            ds.Post();
            Assert.Equal(1, ds.DataTable.Rows.Count);
            Assert.Equal("Ann", ds.DataTable.Rows[0]["Name"]);
        }

        public class Person { public string Name { get; set; } public int Age { get; set; } }

        /// <summary>
        /// ITypedList gives the connector its fields from Person's properties.
        /// </summary>
        public class PersonList : BindingList<Person>, ITypedList
        {
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) { return TypeDescriptor.GetProperties(typeof(Person)); }
            public string GetListName(PropertyDescriptor[] listAccessors) { return "Person"; }
        }

        [Fact]
        public void ListConnectorEditsAndAppendsObjects()
        {
            PersonList people = new PersonList { new Person { Name = "Al", Age = 30 }, new Person { Name = "Bea", Age = 40 } };
            TListConnector ds = new TListConnector(null);
            ds.DataObject = people;
            ds.Open();
            ds.Next();
            ds.Edit();
            ds.FieldByName("Age").AsInteger = 41;
            ds.Post();
            // Append adds a new Person to the list itself.
            ds.Append();
            ds.FieldByName("Name").AsString = "Cy";
            ds.Post();
            Assert.Equal(41, people[1].Age);
            Assert.Equal("Cy", people[2].Name);
        }

        /// <summary>
        /// The property type is not string, so the connector has to convert what is assigned.
        /// </summary>
        public class Coded { public Elrevia.Delphi.AnsiString Code { get; set; } }

        public class CodedList : BindingList<Coded>, ITypedList
        {
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) { return TypeDescriptor.GetProperties(typeof(Coded)); }
            public string GetListName(PropertyDescriptor[] listAccessors) { return "Coded"; }
        }

        [Fact]
        public void ListConnectorStoresValuesAsThePropertyType()
        {
            CodedList codes = new CodedList { new Coded { Code = "A1" } };
            TListConnector ds = new TListConnector(null);
            ds.DataObject = codes;
            ds.Open();
            ds.Edit();
            ds.FieldByName("Code").AsString = "B2";
            ds.Post();
            // The string assigned was stored as the property's own type, and is read back through
            // ToString.
            Assert.Equal("B2", codes[0].Code.ToString());
        }

        [Fact]
        public void BcdArithmeticAndConversions()
        {
            // Invariant culture, so "." is the decimal separator whatever the current culture.
            TBcd a = TBcd.Parse("12.50", CultureInfo.InvariantCulture);
            TBcd b = TBcd.Parse("0.25", CultureInfo.InvariantCulture);
            Assert.Equal("12.75", (a + b).ToString(CultureInfo.InvariantCulture));
            // 12.50 × 0.25 = 3.1250; trailing zeros are not written, so the text is "3.125".
            Assert.Equal("3.125", (a * b).ToString(CultureInfo.InvariantCulture));
            Assert.Equal(12.5, (double)a);
        }
    }
}
