/*
 * Ordered list of object persistence mappers backed by an ArrayList, supporting add, remove,
 * count, index search and positional access.
 */
namespace Eco.Internal
{
	using System;
	using System.Collections;
	using Elrevia.Delphi;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using Eco.Internal.Units;
	
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TBoldObjectPersistenceMapperList
	{

		private ArrayList fList;

		private TBoldObjectPersistenceMapper GetItem(int index)
		{
			TBoldObjectPersistenceMapper result;
			result = fList[index] as TBoldObjectPersistenceMapper;
			return result;
		}

		public TBoldObjectPersistenceMapperList()
		{
			fList = new ArrayList();
		}

		public void Add(TBoldObjectPersistenceMapper Value)
		{
			fList.Add(Value);
		}

		public void Remove(TBoldObjectPersistenceMapper Value)
		{
			// Removes only the first entry equal to Value and does nothing when none is present.
			fList.Remove(Value);
		}

		public int Count()
		{
			return fList.Count;
		}

		public int IndexOf(TBoldObjectPersistenceMapper Value)
		{
			// Returns -1 when Value is absent, using the same equality as Remove.
			return fList.IndexOf(Value);
		}

		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TBoldObjectPersistenceMapper this[int index]
		{
			get
			{
				return GetItem(index);
			}
		}
	}
}
