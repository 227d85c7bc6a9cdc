using System;

namespace Elrevia.Vcl
{
	/// <summary>The application as the data-access units see it: its title and message pump.</summary>
	public interface IDBApplication
	{
		string GetTitle();
		void SetTitle(string Value);
		void ProcessMessages();
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Db
	{
		/// <summary>The application a user interface assigns (DBCtrls); null when there is none.</summary>
		public static IDBApplication DBApplication;

		/// <summary>
		/// The field FieldName of DataSet, for a property of Control: an unknown name raises an
		/// error that names the control.
		/// </summary>
		public static TField GetFieldProperty(TDataSet DataSet, System.ComponentModel.Component Control, string FieldName)
		{
			TField result = DataSet.FindField(FieldName);
			if (result == null)
			{
				DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldNotFound"), new object[] { FieldName }, Control);
			}
			return result;
		}
	}
}
