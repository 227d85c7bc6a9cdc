/*
 * Holds object persistence mappers in an indexable list with one added TBoldObjectMapperIndex,
 * giving access by position and a string search by expression name. The constructor registers that
 * index and passes a reference to BoldPMappers.a when storing its slot.
 */
using System.ComponentModel;

using Eco.Persistence;
using Eco.Internal;

namespace Eco.Internal
{
    public class TBoldObjectPersistenceMapperList : TBoldIndexableList
    {
		private TBoldObjectPersistenceMapper get_ItemsByIndex(int index)
		{
			return base[index] as TBoldObjectPersistenceMapper;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
		public TBoldObjectPersistenceMapper this[int index]
		{
			get
			{
				return get_ItemsByIndex(index);
			}
		}

		/// <summary>
		/// Casts the entry at BoldPMappers.b to TBoldObjectMapperIndex, searches it with the
		/// expression name and hard-casts the hit to a mapper.
		/// </summary>
		private TBoldObjectPersistenceMapper FindMapperByExpressionName(string ExpressionName)
		{
            return (TBoldObjectPersistenceMapper)(((TBoldObjectMapperIndex)(object)base[Eco.Internal.Units.BoldPMappers.b]).FindByString(ExpressionName));
		}
        [System.Runtime.CompilerServices.SpecialName]
        public TBoldObjectPersistenceMapper get_MapperByExpressionName(string ExpressionName)
		{
			return FindMapperByExpressionName(ExpressionName);
		}

		public TBoldObjectPersistenceMapperList() : base()
		{
			// One index slot is reserved before AddIndex adds the mapper index.
			SetIndexCapacity(1);
			Eco.Internal.Units.BoldIndexableList.SetIndexVariable(ref Eco.Internal.Units.BoldPMappers.a,AddIndex(new TBoldObjectMapperIndex()));
		}
    }
}
