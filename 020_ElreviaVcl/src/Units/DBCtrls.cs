using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The DBCtrls unit. Its initialization gives the data-access units their view of the
	/// screen and the application (TDBScreenApplication).
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public sealed class DBCtrls
	{
		static DBCtrls()
		{
			TDBScreenApplication application = new TDBScreenApplication();
			Db.DBScreen = application;
			Db.DBApplication = application;
		}

		/// <summary>
		/// Whether Control aligns right-to-left: it reads right to left, and the field (when
		/// there is one) is not itself right-aligned, whose alignment mirroring would undo.
		/// </summary>
		public static bool DBUseRightToLeftAlignment(TControl AControl, TField AField)
		{
			if (AControl == null || AControl.BiDiMode != TBiDiMode.bdRightToLeft)
			{
				return false;
			}
			if (AField == null)
			{
				return true;
			}
			return (TAlignment)AField.Alignment != TAlignment.taRightJustify || SysUtils.SysLocale.MiddleEast;
		}
	}
}
