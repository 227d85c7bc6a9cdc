using System.Data;
using Elrevia.Vcl;
using Xunit;

namespace Tests.Vcl
{
    public class ProviderTests
    {
        [Fact]
        public void ResolverAppliesDeltaBackToSource()
        {
            DataTable parts = new DataTable("parts");
            parts.Columns.Add("Id", typeof(int));
            parts.Columns.Add("Name", typeof(string));
            parts.Rows.Add(1, "bolt");
            parts.Rows.Add(2, "nut");
            new DataSet().Tables.Add(parts);
            // AcceptChanges makes both rows unchanged originals, so only the delta's changes are
            // applied.
            parts.AcceptChanges();
            TADONETConnector source = new TADONETConnector(null);
            source.DataTable = parts;
            TDataSetProvider provider = new TDataSetProvider(null);
            provider.DataSet = source;
            // Rows are found by key fields only, so Id has to be marked as a key.
            provider.UpdateMode = TUpdateMode.upWhereKeyOnly;
            source.Open();
            source.FieldByName("Id").ProviderFlags |= TProviderFlags.pfInKey;

            int records;
            // Both records come back. Elements 0 to 2 of the packet are reused as the delta's
            // layout below.
            object[] packet = (object[])provider.GetRecords(-1, out records, 0);
            Assert.Equal(2, records);

            TPacketDataSet delta = new TPacketDataSet(null);
            // Each delta row is status, old values, new values. The modified row gives no new Id
            // and is found by its old key 2.
            delta.LoadPacket(new object[] { packet[0], packet[1], packet[2], new object[] {
                new object[] { (int)TUpdateStatus.usModified, new object[] { 2, "nut" }, new object[] { null, "hex nut" } },
                new object[] { (int)TUpdateStatus.usInserted, null, new object[] { 3, "washer" } },
                new object[] { (int)TUpdateStatus.usDeleted, new object[] { 1, "bolt" }, null },
                new object[] { (int)TUpdateStatus.usDeleted, new object[] { 99, "ghost" }, null },
            } });
            delta.Open();
            // The delta's Id is marked as a key as well, since updates are located by key fields.
            delta.FieldByName("Id").ProviderFlags |= TProviderFlags.pfInKey;
            int errors;
            provider.ApplyUpdates(delta, -1, out errors);

            Assert.Equal("hex nut", parts.Select("Id = 2")[0]["Name"]);
            Assert.Equal("washer", parts.Select("Id = 3")[0]["Name"]);
            Assert.Empty(parts.Select("Id = 1"));
            Assert.Equal(1, errors); // the record 99 is not there to delete
        }
    }
}
