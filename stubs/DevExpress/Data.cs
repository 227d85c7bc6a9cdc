// Stand-in for the grid library's data layer (DevExpress.Data): the sort order, the sort information a
// grid hands to a list that sorts itself, and the list interfaces the grid reads rows and columns through.
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }

	/// <summary>One sort key: the column's property and its direction.</summary>
	public class SortColumnInfo
	{
		private readonly PropertyDescriptor descriptor;
		private readonly ColumnSortOrder order;

		public SortColumnInfo(PropertyDescriptor descriptor, ColumnSortOrder order)
		{
			this.descriptor = descriptor;
			this.order = order;
		}

		public PropertyDescriptor PropertyDescriptor { get { return descriptor; } }
		public ColumnSortOrder Order { get { return order; } }
	}

	/// <summary>The sort keys in priority order, grouped columns first.</summary>
	public class SortColumnInfoCollection : IEnumerable
	{
		private readonly SortColumnInfo[] items;

		public SortColumnInfoCollection(SortColumnInfo[] items)
		{
			this.items = items ?? new SortColumnInfo[0];
		}

		internal int Count { get { return items.Length; } }

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>A list that serves its own columns and cell values to the grid.</summary>
	public interface IXtraList : IList
	{
		PropertyDescriptorCollection GetColumns();
		object GetRowValue(int rowIndex, int columnIndex);
	}

	/// <summary>A list that is told the grid's sort keys whenever the user or the code changes them.</summary>
	public interface IXtraSortableEx
	{
		bool SupportsSorting { get; }
		bool CanSortColumn(PropertyDescriptor pd);
		SortColumnInfoCollection SortCollection { get; set; }
	}
}
