using System;
using System.Collections;

namespace Eco.DataRepresentation
{
	/// <summary>An ordered list of object ids; it may hold an id more than once.</summary>
	[Serializable]
	public class ObjectIdList : CollectionBase
	{
		public ObjectIdList()
		{
		}

		/// <summary>A list holding the one id given.</summary>
		public ObjectIdList(ObjectId id)
		{
			InnerList.Add(id);
		}

		public ObjectIdList(IEnumerable ids)
		{
			if (ids != null)
				foreach (ObjectId id in ids)
					InnerList.Add(id);
		}

		public ObjectId this[int index]
		{
			get { return (ObjectId)InnerList[index]; }
			set { InnerList[index] = value; }
		}

		public int Add(ObjectId id)
		{
			return InnerList.Add(id);
		}

		public void AddList(ObjectIdList ids)
		{
			if (ids != null)
				InnerList.AddRange(ids.InnerList);
		}

		public void Insert(int index, ObjectId id)
		{
			InnerList.Insert(index, id);
		}

		public bool Contains(ObjectId id)
		{
			return InnerList.Contains(id);
		}

		public int IndexOf(ObjectId id)
		{
			return InnerList.IndexOf(id);
		}

		/// <summary>The id in the list equal to <paramref name="id"/> (it may know a more exact class), or null.</summary>
		public ObjectId IdById(ObjectId id)
		{
			int index = InnerList.IndexOf(id);
			return index < 0 ? null : (ObjectId)InnerList[index];
		}

		public void Remove(ObjectId id)
		{
			InnerList.Remove(id);
		}

		/// <summary>Sorts the ids by <see cref="ObjectId.Compare"/>.</summary>
		public void Sort()
		{
			InnerList.Sort();
		}

		public ObjectIdList Clone()
		{
			return new ObjectIdList((IEnumerable)InnerList);
		}

		/// <summary>Replaces each id that the list translates by its new id.</summary>
		public void ApplyTranslationList(IdTranslationList translationList)
		{
			if (translationList == null || translationList.Count == 0)
				return;
			for (int i = 0; i < InnerList.Count; i++)
				InnerList[i] = translationList.TranslateToNewId((ObjectId)InnerList[i]);
		}
	}
}
