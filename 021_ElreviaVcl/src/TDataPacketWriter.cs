using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Writes a dataset's records into a data packet (Provider unit), from the current record on.
    /// The packet has the layout TPacketDataSet reads; every record has status usUnmodified and
    /// its values as old values.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TDataPacketWriter : TCustomPacketWriter
    {
        /// <summary>
        /// Writes up to Count records (-1: all) of DataSet and returns the packet; RecsOut is the
        /// number written.
        /// </summary>
        public object GetDataPacket(TDataSet DataSet, int Count, out int RecsOut)
        {
            if (!DataSet.Active)
            {
                DataSet.Open();
            }
            DataSet.FieldDefs.Update();
            List<object[]> records = new List<object[]>();
            while (!DataSet.Eof && (Count < 0 || records.Count < Count))
            {
                object[] values = new object[DataSet.FieldDefs.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    TField field = DataSet.FindField(DataSet.FieldDefs[i].Name);
                    values[i] = field == null ? DBNull.Value : field.Value;
                }
                records.Add(new object[] { (int)TUpdateStatus.usUnmodified, values, null });
                DataSet.Next();
            }
            RecsOut = records.Count;
            return TPacketDataSet.MakePacket(DataSet, records);
        }
    }
}
