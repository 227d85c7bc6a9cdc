using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>The qualifiers of an association end; empty when the end has none (a null list).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class QualifierCollection : IStructuralFeatureCollection
	{
		private TBoldMemberRTInfoList list;
		private TBoldRoleRTInfo role;

		public QualifierCollection(TBoldMemberRTInfoList List, TBoldRoleRTInfo Role)
		{
			list = List;
			role = Role;
		}

		public TBoldRoleRTInfo Role
		{
			get { return role; }
		}

		public int Count
		{
			get { return list == null ? 0 : list.Count; }
		}

		public IStructuralFeature this[int index]
		{
			get
			{
				// A null list has no items, so every index is out of range, in line with a Count
				// of 0.
				if (list == null)
					throw new ArgumentOutOfRangeException("index");
				return list[index];
			}
		}

		public IStructuralFeature GetItemByName(string name)
		{
			// Without a list every name lookup gives null.
			return list == null ? null : list.GetItemByName(name);
		}

		public IEnumerator GetEnumerator()
		{
			// Without a list an empty enumerator is returned, so a foreach runs zero times.
			return list == null ? new ArrayList().GetEnumerator() : list.GetEnumerator();
		}
	}
}
