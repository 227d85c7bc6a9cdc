using System;
using System.Collections;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.ObjectRepresentation;
using Eco.Persistence;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Framework
{
	/// <summary>
	/// The change handler of a default EcoSpace. A change to a member or an object this space has
	/// also modified is a direct conflict; its action starts as acLocalObsolete (the local value is
	/// kept), every other change starts as acExternalUpdated (the local copy is dropped so that the
	/// stored value is read on next access). Callers may set each change's action before ApplyAll.
	/// </summary>
	public class ChangeHandler : IChangeHandler
	{
		private IPersistenceMapper m_PersistenceMapper;
		private IObjectRepresentationProvider m_ObjectRepresentationProvider;
		private ICache m_Cache;
		private readonly ArrayList m_Changes = new ArrayList();
		private bool m_AllChanged;

		public ChangeHandler()
		{
		}

		/// <summary>The mapper of the active space; null while the space is inactive or not persistent.</summary>
		public IPersistenceMapper PersistenceMapper
		{
			get { return m_PersistenceMapper; }
			set { m_PersistenceMapper = value; }
		}

		public IObjectRepresentationProvider ObjectRepresentationProvider
		{
			get { return m_ObjectRepresentationProvider; }
			set { m_ObjectRepresentationProvider = value; }
		}

		public ICache Cache
		{
			get { return m_Cache; }
			set { m_Cache = value; }
		}

		private bool ObjectIsModified(Locator locator)
		{
			if (m_Cache == null || !m_Cache.Contains(locator))
				return false;
			PersistenceState state = m_Cache.GetPersistenceState(locator);
			return state == PersistenceState.Modified || state == PersistenceState.New;
		}

		private bool MemberIsModified(Locator locator, IStructuralFeature feature)
		{
			if (m_Cache == null || !m_Cache.Contains(locator))
				return false;
			return m_Cache.GetMemberPersistenceState(locator, feature.IndexInAllStructuralFeatures) == PersistenceState.Modified;
		}

		private Change Find(Locator locator, IStructuralFeature feature, ChangeKind kind)
		{
			foreach (Change change in m_Changes)
			{
				if (change.Kind == kind && change.Locator == locator && change.Feature == feature)
					return change;
			}
			return null;
		}

		private void Add(Change change)
		{
			if (Find(change.Locator, change.Feature, change.Kind) == null)
				m_Changes.Add(change);
		}

		public void AddMemberChanged(Locator locator, IStructuralFeature feature)
		{
			Add(new Change(this, ChangeKind.MemberChanged, locator, feature, MemberIsModified(locator, feature)));
		}

		public void AddObjectDeleted(Locator locator)
		{
			Add(new Change(this, ChangeKind.ObjectDeleted, locator, null, ObjectIsModified(locator)));
		}

		/// <summary>An object created elsewhere is not loaded here, so there is nothing to update; it is fetched when asked for.</summary>
		public void AddObjectCreated(ObjectId objectId)
		{
		}

		public void AddLinkConflict(Locator locator, IAssociationEnd associationEnd, Locator linked)
		{
			Add(new Change(this, ChangeKind.MemberChanged, locator, associationEnd, true));
			if (linked != null && associationEnd.OppositeEnd != null)
				Add(new Change(this, ChangeKind.MemberChanged, linked, associationEnd.OppositeEnd, true));
		}

		public void AddAllChanged()
		{
			m_AllChanged = true;
		}

		/// <summary>
		/// The changes collected. After AddAllChanged every loaded object that has not been changed
		/// here is listed too (as changed in all its members).
		/// </summary>
		public IChange[] GetChanges()
		{
			if (m_AllChanged && m_Cache != null)
			{
				m_AllChanged = false;
				foreach (Locator locator in m_Cache.GetAllLocators())
				{
					if (m_Cache.IsPersistent(locator) && m_Cache.GetExistenceState(locator) == Eco.Cache.ExistenceState.Existing)
						Add(new Change(this, ChangeKind.ObjectChanged, locator, null, ObjectIsModified(locator)));
				}
			}
			return (IChange[])m_Changes.ToArray(typeof(IChange));
		}

		public void ApplyAll()
		{
			IChange[] changes = GetChanges();
			m_Changes.Clear();
			foreach (Change change in changes)
				change.Apply();
		}

		/// <summary>Forgets the local copy of a member, so the stored value is read on next access.</summary>
		private void InvalidateMember(Locator locator, int memberIndex)
		{
			if (m_Cache.GetMemberPersistenceState(locator, memberIndex) != PersistenceState.Transient)
				m_Cache.SetMemberPersistenceState(locator, memberIndex, PersistenceState.Invalid);
		}

		private void InvalidateObject(Locator locator)
		{
			IStructuralFeatureCollection features = m_Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures;
			for (int i = 0; i < features.Count; i++)
				InvalidateMember(locator, i);
		}

		private enum ChangeKind
		{
			MemberChanged,
			ObjectChanged,
			ObjectDeleted
		}

		private sealed class Change : IChange
		{
			private readonly ChangeHandler m_Owner;
			private readonly ChangeKind m_Kind;
			private readonly Locator m_Locator;
			private readonly IStructuralFeature m_Feature;
			private readonly bool m_IsDirectConflict;
			private ChangeActionKind m_Action;

			public Change(ChangeHandler owner, ChangeKind kind, Locator locator, IStructuralFeature feature, bool isDirectConflict)
			{
				m_Owner = owner;
				m_Kind = kind;
				m_Locator = locator;
				m_Feature = feature;
				m_IsDirectConflict = isDirectConflict;
				if (isDirectConflict)
					m_Action = ChangeActionKind.acLocalObsolete;
				else if (kind == ChangeKind.ObjectDeleted)
					m_Action = ChangeActionKind.acExternalDeleted;
				else
					m_Action = ChangeActionKind.acExternalUpdated;
			}

			public ChangeKind Kind
			{
				get { return m_Kind; }
			}

			public Locator Locator
			{
				get { return m_Locator; }
			}

			public IStructuralFeature Feature
			{
				get { return m_Feature; }
			}

			public ChangeActionKind Action
			{
				get { return m_Action; }
				set { m_Action = value; }
			}

			public bool IsDirectConflict
			{
				get { return m_IsDirectConflict; }
			}

			public IObject ChangedObject
			{
				get
				{
					if (m_Owner.m_ObjectRepresentationProvider == null || m_Locator == null)
						return null;
					return m_Owner.m_ObjectRepresentationProvider.IObjectForLocator(m_Locator);
				}
			}

			/// <summary>
			/// acLocalObsolete keeps the local state. Otherwise a deleted object leaves the cache
			/// (when it is loaded and not new here) and a changed one has its members read again.
			/// </summary>
			public void Apply()
			{
				ICache cache = m_Owner.m_Cache;
				if (cache == null || m_Locator == null || !cache.Contains(m_Locator) || m_Action == ChangeActionKind.acLocalObsolete)
					return;
				switch (m_Kind)
				{
					case ChangeKind.MemberChanged:
						m_Owner.InvalidateMember(m_Locator, m_Feature.IndexInAllStructuralFeatures);
						break;
					case ChangeKind.ObjectChanged:
						m_Owner.InvalidateObject(m_Locator);
						break;
					case ChangeKind.ObjectDeleted:
						if (m_Action == ChangeActionKind.acExternalDeleted)
							cache.DestroyObject(m_Locator);
						else
							m_Owner.InvalidateObject(m_Locator);
						break;
				}
			}
		}
	}
}
