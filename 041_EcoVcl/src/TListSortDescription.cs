/*
 * Pairs a field name with a sort direction. Both are set once in the constructor and exposed only
 * through read-only properties hidden from property browsers.
 */
using System.ComponentModel;
using Elrevia.Delphi;

namespace Eco.Vcl
{
	[UnitName("Eco.Vcl.ElementHandle")]
	public class TListSortDescription
	{
		internal string FFieldName;
		
		internal ListSortDirection FSortDirection;
		
		public TListSortDescription(string FieldName, ListSortDirection SortDirection): base()
		{
			FFieldName = FieldName;
			FSortDirection = SortDirection;
		}
		
		[Browsable(false)]
		public string FieldName
		{
			get
			{
				string result = default(string);
				result = FFieldName;
				return result;
			}
		}
		
		[Browsable(false)]
		public ListSortDirection SortDirection
		{
			get
			{
				ListSortDirection result = default(ListSortDirection);
				result = FSortDirection;
				return result;
			}
		}
		
		static TListSortDescription()
		{
			// Forces the ElementHandle unit type's static initialization before this class is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.ElementHandle).TypeHandle);
		}
		
	}
	
	
}
