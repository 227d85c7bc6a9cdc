/*
 * Ordered list of member persistence mappers backed by an ArrayList, offering positional access
 * and a search for pseudo members by expression name.
 */
namespace Eco.Internal
{
	using System.Collections;
	using Elrevia.Delphi;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using Eco.Internal.Units;
	
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TBoldMemberPersistenceMapperList
	{
		private ArrayList fList;

		private TBoldMemberPersistenceMapper GetItem(int index)
		{
			// An index outside the list throws; the as cast yields null only for an entry that is
			// not a member mapper.
			return fList[index] as TBoldMemberPersistenceMapper;
		}

		public TBoldMemberPersistenceMapperList()
		{
			fList = new ArrayList();
		}

		public void Add(TBoldMemberPersistenceMapper Value)
		{
			fList.Add(Value);
		}

		public int Count()
		{
			return fList.Count;
		}

		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TBoldMemberPersistenceMapper this[int index]
		{
			get
			{
				return GetItem(index);
			}
		}

		public TBoldMemberPersistenceMapper GetPseudoMember(string Name)
		{
			TBoldMemberPersistenceMapper result;
			int i;
			result = null;
			// Searches from the end, so among pseudo members with the same name the one added last
			// wins; the match is ordinal and case-sensitive, and null is returned when nothing
			// matches.
			for (i = fList.Count - 1; i >= 0; i--) {
				if (this[i].IsPseudoMember && string.CompareOrdinal(this[i].ExpressionName, Name) == 0) {
					result = this[i];
					break;
				}
			}
			return result;
		}
	}
}
