using System;

namespace Eco.DataRepresentation
{
	/// <summary>The stored value of an association end: the id(s) of the object(s) it links to.</summary>
	[Serializable]
	public abstract class AssociationEnd
	{
		/// <summary>Replaces the ids the list translates by their new ids.</summary>
		public abstract void ApplyTranslationList(IdTranslationList translationList);

		protected static ObjectId Translate(ObjectId id, IdTranslationList translationList)
		{
			return translationList == null ? id : translationList.TranslateToNewId(id);
		}
	}

	/// <summary>A single link: the id linked to (null for none) and its place in the other end's ordered list (-1 if none).</summary>
	[Serializable]
	public sealed class SingleAssociationEnd : AssociationEnd
	{
		private ObjectId m_Id;
		private readonly int m_OrderNo;

		public SingleAssociationEnd(ObjectId id, int orderNo)
		{
			m_Id = id;
			m_OrderNo = orderNo;
		}

		public ObjectId Id
		{
			get { return m_Id; }
		}

		public int OrderNo
		{
			get { return m_OrderNo; }
		}

		public override void ApplyTranslationList(IdTranslationList translationList)
		{
			m_Id = Translate(m_Id, translationList);
		}
	}

	/// <summary>A single link through a link object: the link object's id and the linked object's id.</summary>
	[Serializable]
	public sealed class IndirectSingleAssociationEnd : AssociationEnd
	{
		private ObjectId m_Id1;
		private ObjectId m_Id2;

		public IndirectSingleAssociationEnd(ObjectId id1, ObjectId id2)
		{
			m_Id1 = id1;
			m_Id2 = id2;
		}

		/// <summary>The link object.</summary>
		public ObjectId Id1
		{
			get { return m_Id1; }
		}

		/// <summary>The object linked to.</summary>
		public ObjectId Id2
		{
			get { return m_Id2; }
		}

		public override void ApplyTranslationList(IdTranslationList translationList)
		{
			m_Id1 = Translate(m_Id1, translationList);
			m_Id2 = Translate(m_Id2, translationList);
		}
	}

	/// <summary>A multi link: the ids linked to, in order.</summary>
	[Serializable]
	public sealed class MultiAssociationEnd : AssociationEnd
	{
		private readonly ObjectIdList m_List;

		public MultiAssociationEnd(ObjectIdList list)
		{
			m_List = list == null ? new ObjectIdList() : list;
		}

		public ObjectIdList List
		{
			get { return m_List; }
		}

		public override void ApplyTranslationList(IdTranslationList translationList)
		{
			m_List.ApplyTranslationList(translationList);
		}
	}

	/// <summary>A multi link through link objects: the link objects' ids and, at the same places, the linked objects' ids.</summary>
	[Serializable]
	public sealed class IndirectMultiAssociationEnd : AssociationEnd
	{
		private readonly ObjectIdList m_List1;
		private readonly ObjectIdList m_List2;

		public IndirectMultiAssociationEnd(ObjectIdList list1, ObjectIdList list2)
		{
			m_List1 = list1 == null ? new ObjectIdList() : list1;
			m_List2 = list2 == null ? new ObjectIdList() : list2;
		}

		/// <summary>The link objects.</summary>
		public ObjectIdList List1
		{
			get { return m_List1; }
		}

		/// <summary>The objects linked to.</summary>
		public ObjectIdList List2
		{
			get { return m_List2; }
		}

		public override void ApplyTranslationList(IdTranslationList translationList)
		{
			m_List1.ApplyTranslationList(translationList);
			m_List2.ApplyTranslationList(translationList);
		}
	}
}
