using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A memory stream over a blob field of an ADO dataset. Reading modes load the field's
	/// current bytes; writing modes store the stream's contents into the field when the stream
	/// is freed (bmWrite starts empty).
	/// </summary>
	public partial class TADOBlobStream
	{
		internal TBlobField FField;

		internal TCustomADODataSet FDataSet;

		internal TBlobStreamMode FMode;

		public TADOBlobStream(TBlobField Field, TBlobStreamMode Mode) : base()
		{
			FField = Field;
			FMode = Mode;
			FDataSet = Field.DataSet as TCustomADODataSet;
			if (Mode != TBlobStreamMode.bmRead)
			{
				if (Field.ReadOnly)
				{
					Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldReadOnly"), new object[] { Field.DisplayName }, null);
				}
				if (FDataSet != null && FDataSet.State != TDataSetState.dsEdit && FDataSet.State != TDataSetState.dsInsert && FDataSet.State != TDataSetState.dsSetKey)
				{
					Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), FDataSet);
				}
			}
			if (Mode != TBlobStreamMode.bmWrite)
			{
				byte[] data = ToBytes(Field.Value);
				Write(data, data.Length);
				Position = 0;
			}
		}

		private static byte[] ToBytes(object Value)
		{
			if (Value == null || Value is DBNull)
			{
				return new byte[0];
			}
			byte[] bytes = Value as byte[];
			if (bytes != null)
			{
				return bytes;
			}
			return Encoding.Default.GetBytes(Convert.ToString(Value));
		}

		/// <summary>Stores the contents into the field (writing modes) and frees the memory.</summary>
		public override void Dispose()
		{
			if (FMode != TBlobStreamMode.bmRead && FField != null)
			{
				byte[] data = Memory;
				FField.Value = data.Length == 0 ? (object)DBNull.Value : data;
				FField = null;
			}
			base.Dispose();
		}
	}
}
