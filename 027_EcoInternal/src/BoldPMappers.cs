/*
 * Maps an object's optimistic-locking timestamp to one integer column, and models dependency
 * groups whose generation depends on their sub-groups. TBoldTimeStampMember needs
 * BuildMappingStructs to run first, because that call resolves the int column mapper.
 * ValueToParams and ValueFromFields then use that mapper to write a new timestamp and to read the
 * column back into ObjectContents.Timestamp. StaticDependencyEquivalenceGroup keeps two-way
 * sub-group and super-group lists, which AddDependency and Merge update together, and it caches
 * Generation once computed. KeyComparer orders ObjectIds by their Timestamp.
 */
namespace Eco.Internal
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Eco.Persistence.Connection;
	using Eco.Persistence.ORMapping;
	using Eco.UmlRt;
	using Eco.DataRepresentation;
	using Eco.Internal.Units;

	#region TimeStampmember
	/// <summary>
	/// Pseudo member backed by the root table's timestamp column. It reports itself dirty for every
	/// object, and it is fetched only when the owning mapper uses Timestamp locking.
	/// </summary>
	[TUnitName(@"Eco.Internal.BoldPMappers")]
	public class TBoldTimeStampMember : TBoldRootTableMembers
	{
		/// <summary>
		/// Int32 column mapper assigned in BuildMappingStructs. It stays null until that call, yet
		/// ValueToParams and ValueFromFields dereference it.
		/// </summary>
		private Eco.Persistence.ISingleColumnAttributemapping fInt32Mapper;
		protected override bool CompareFields(ObjectContents ObjContents, IField[] Fields, Datablock ValueSpace, IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp)
		{
			if (Fields != null)
			{
				Fields = (IField[])Fields.Clone();
			}
			// Only the first field is read, so the member's value comes from exactly one column.
			// The match is against the timestamp held in memory, not against anything in
			// ValueSpace.
			return Fields[0].AsInt32 == ObjContents.Timestamp;
		}

		protected override bool SupportsComparingWithoutValue()
		{
			// CompareFields needs only ObjContents.Timestamp and the fetched field, not a loaded
			// member value, which fits answering true here.
			return true;
		}

		protected override string InitialExpressionName(IStructuralFeature StructuralFeature)
		{
			return "_ECOTIMESTAMP";
		}

		protected override void Init3fields(IStructuralFeature StructuralFeature, IClass umlClass, out bool DelayedFetch, out bool IsStoredInObject, out System.Type ContentType)
		{
			// Fetch is delayed unless the UML class uses Timestamp locking, so a class with any
			// other OptimisticLockingMode gets DelayedFetch true.
			DelayedFetch = !(umlClass.OptimisticLockingMode == OptimisticLockingMode.Timestamp);
			ContentType = null;
			IsStoredInObject = true;
			// Unlike the out parameters, this sets inherited state: the column's modeled default
			// database value is the literal text 0.
			fModeledDefaultDbValue = "0";
		}

		protected override string PesudoMemberRootColumnName()
		{
			return BoldPMDefs.TIMESTAMPCOLUMN_NAME;
		}

		public override void BuildMappingStructs(StructuralFeatureDefinition def, IDatabaseCollection Databases)
		{
			// The base call runs first. The lookup then uses the database named by
			// ObjectPersistenceMapper.DbName and resolves that database's configured mapper for
			// int.
			base.BuildMappingStructs(def, Databases);
			IDatabase database = Databases.GetDatabase(ObjectPersistenceMapper.DbName);
			fInt32Mapper = database.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof(int));
		}

		public override bool IsPseudoMember { get
		{
			return true;
		} }

		public override bool IsDirty(ObjectContents ObjContents)
		{
			// True regardless of ObjContents, so this member is never treated as unchanged when
			// the object is written.
			return true;
		}

		public override bool ShouldFetch(ObjectContents ObjContents)
		{
			// Reads the locking mode from the owning object mapper, whereas Init3fields reads it
			// from the UML class.
			return ObjectPersistenceMapper.fOptimisticLockingMode == OptimisticLockingMode.Timestamp;
		}

		public override void ValueToParams(ObjectContents ObjContents, Datablock ValueSpace, IDataParameter[] Params, IdTranslationList TranslationList, TDatabaseCollection Databases)
		{
			int timestamp;
			TDatabaseRT database = Databases.GetDatabaseRT(ObjectPersistenceMapper.DbName);
			// A value of -1 means the database has no current timestamp, and the object's own
			// value is bumped instead, so a stored 41 is written as 42. Otherwise the database's
			// CurrentTimeStamp is written unchanged.
			if (database.CurrentTimeStamp != -1)
			{
				timestamp = database.CurrentTimeStamp;
			}
			else
			{
				timestamp = ObjContents.Timestamp + 1;
			}
			fInt32Mapper.ValueToParameter(timestamp, Params[0]);
			// ObjContents.Timestamp is not updated here, so the translation list is where the
			// written value is recorded against the object id.
			TranslationList.AddTimestampTranslation(ObjContents.ObjectId, timestamp);
		}

		public override void ValueFromFields(ObjectContents ObjContents, TInexactIdList RequiresExactification, params IField[] Fields)
		{
			if (Fields != null)
			{
				Fields = (IField[])Fields.Clone();
			}
			// The column value goes through the int mapper and is cast to int, so the mapper must
			// return a boxed Int32 or the cast throws.
			ObjContents.Timestamp = (int)fInt32Mapper.ColumnToValue(Fields[0].Value);
		}

		/// <summary>
		/// RunClassConstructor forces the unit class's static constructor to run before this type
		/// is used. Each type here does the same.
		/// </summary>
		static TBoldTimeStampMember()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}

		public TBoldTimeStampMember(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IStructuralFeature StructuralFeature) : base(umlClass, Owner, MemberIndex, StructuralFeature)
		{
		}
	}
	#endregion TimeStamp

	#region TBoldRootTableMembers
	[TUnitName("Eco.Internal.BoldPMappers")]
	public abstract class TBoldRootTableMembers : TBoldSingleColumnMember
	{
		static TBoldRootTableMembers()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}

		public TBoldRootTableMembers(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IStructuralFeature StructuralFeature) : base(umlClass, Owner, MemberIndex, StructuralFeature)
		{
		}
	}
	#endregion TBoldRootTableMembers

	#region TBoldSingleColumnMember
	[TUnitName("Eco.Internal.BoldPMappers")]
	public abstract class TBoldSingleColumnMember : TBoldMemberPersistenceMapper
	{
		static TBoldSingleColumnMember()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}

		public TBoldSingleColumnMember(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IStructuralFeature StructuralFeature) : base(umlClass, Owner, MemberIndex, StructuralFeature)
		{
		}
	}
	#endregion TBoldSingleColumnMember

	#region TBoldDependencyEquivalenceGroup
	[TUnitName("Eco.Internal.BoldPMappers")]
	public partial class StaticDependencyEquivalenceGroup
	{
		private bool fCalculatingGeneration;
		/// <summary>
		/// A value of -1 means not yet computed. GetGeneration fills it on first read and returns
		/// the cached value after that.
		/// </summary>
		private int fGeneration;
		/// <summary>
		/// Each entry is mirrored by this group appearing in that sub-group's fSuperGroups, because
		/// AddDependency adds both sides.
		/// </summary>
		private ArrayList fSubGroups;
		private ArrayList fSuperGroups;
		private string fGroupName;
		/// <summary>
		/// Merge sets this to true.
		/// </summary>
		internal bool fContainsCycles;
		/// <summary>
		/// Generation is 0 for a group with no sub-groups, and otherwise one more than the highest
		/// sub-group generation, computed recursively. For example, sub-groups at 0 and 2 give 3.
		/// </summary>
		private int GetGeneration()
		{
			StaticDependencyEquivalenceGroup subGroup;
			int stop, index;
			if (fGeneration == -1)
			{
				fCalculatingGeneration = true;
				fGeneration = 0;

				int start = 0;
				stop = fSubGroups.Count - 1;
				index = start;
				if (stop >= index)
				{
					stop++;
					do
					{
						subGroup = (StaticDependencyEquivalenceGroup)fSubGroups[index];
						if (subGroup.Generation + 1 > fGeneration)
						{
							fGeneration = subGroup.Generation + 1;
						}
						index++;
					}
					while (index != stop);
				}
				fCalculatingGeneration = false;
			}
			return fGeneration;
		}

		public StaticDependencyEquivalenceGroup(string GroupName)
		{
			fSubGroups = new ArrayList();
			fSuperGroups = new ArrayList();
			fGeneration = -1;
			fGroupName = GroupName;
		}

		public void AddDependency(StaticDependencyEquivalenceGroup SubGroup)
		{
			// Links both directions so that Merge can later find and rewire this relation from
			// either group.
			fSubGroups.Add(SubGroup);
			SubGroup.fSuperGroups.Add(this);
		}

		/// <summary>
		/// Folds Group's relations into this group. Each of Group's sub-groups drops Group as a
		/// super-group and becomes a sub-group of this one. Each of Group's super-groups drops
		/// Group as a sub-group and depends on this one instead.
		/// </summary>
		public void Merge(StaticDependencyEquivalenceGroup Group)
		{
			// Names are joined with a comma, so group A merging group B is renamed "A, B".
			fGroupName = fGroupName + ", " + Group.GroupName;
			StaticDependencyEquivalenceGroup relatedGroup;
			IEnumerator subGroupEnumerator = Group.fSubGroups.GetEnumerator();
			try
			{
				while (subGroupEnumerator.MoveNext())
				{
					relatedGroup = subGroupEnumerator.Current as StaticDependencyEquivalenceGroup;
					relatedGroup.fSuperGroups.Remove(Group);
					AddDependency(relatedGroup);
				}
			}
			finally
			{
				System.IDisposable disposable = subGroupEnumerator as System.IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				disposable = null;
				subGroupEnumerator = null;
			}

			IEnumerator superGroupEnumerator = Group.fSuperGroups.GetEnumerator();
			try
			{
				while (superGroupEnumerator.MoveNext())
				{
					relatedGroup = superGroupEnumerator.Current as StaticDependencyEquivalenceGroup;
					relatedGroup.fSubGroups.Remove(Group);
					relatedGroup.AddDependency(this);
				}
			}
			finally
			{
				System.IDisposable disposable = superGroupEnumerator as System.IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				disposable = null;
				superGroupEnumerator = null;
			}

			fContainsCycles = true;
		}

		[Browsable(false)]
		public int Generation
		{
			get
			{
				return GetGeneration();
			}
		}
		[Browsable(false)]
		public bool ContainsCycles
		{
			get
			{
				return fContainsCycles;
			}
		}
		[Browsable(false)]
		public string GroupName
		{
			get
			{
				return fGroupName;
			}
		}
		/// <summary>
		/// Delegates to TObjectHelper, as each member in the helper region below does.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		#region System.Object helper methods
		[return: TAliasType(typeof(DelphiClassType))]
		public DelphiClassType ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static string ClassName(EquivalenceGroupFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool ClassNameIs(EquivalenceGroupFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		[return: TAliasType(typeof(DelphiClassType))]
		public static DelphiClassType ClassParent(EquivalenceGroupFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Type ClassInfo(EquivalenceGroupFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool InheritsFrom(EquivalenceGroupFactory Self, DelphiClassType AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Reflection.MemberInfo MethodAddress(EquivalenceGroupFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static string MethodName(EquivalenceGroupFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion System.Object helper methods

		#region Constructors for Delphi
		static StaticDependencyEquivalenceGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}
		#endregion Constructors for Delphi
	}
	#endregion TBoldDependencyEquivalenceGroup

	#region Compare BOldID
	internal partial class KeyComparer : IComparer
	{
		public int Compare(Object obj1, Object obj2)
		{
			// Orders by ascending Timestamp through subtraction, so 3 against 5 gives -2. Both
			// arguments are cast to ObjectId, and any other type throws InvalidCastException.
			return ((ObjectId)obj1).Timestamp - ((ObjectId)obj2).Timestamp;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		#region System.Object helper methods
		[return: TAliasType(typeof(DelphiClassType))]
		public DelphiClassType ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static string ClassName(KeyComparerFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool ClassNameIs(KeyComparerFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		[return: TAliasType(typeof(DelphiClassType))]
		public static DelphiClassType ClassParent(KeyComparerFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Type ClassInfo(KeyComparerFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool InheritsFrom(KeyComparerFactory Self, DelphiClassType AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Reflection.MemberInfo MethodAddress(KeyComparerFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static string MethodName(KeyComparerFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion System.Object helper methods

		#region Constructors for Delphi
		static KeyComparer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}

		public KeyComparer()
		{
		}
		#endregion Constructors for Delphi
	}
	#endregion Compare BOldID
}
