/*
 * Builds and checks association-end values for link mappers, and orders link rows.
 * StuffValuesFromLists turns the id lists read for a member into the stored association-end value.
 * CompareValuesToLists checks a stored value against such lists after mapping the stored ids
 * through TranslationList. The direct mappers point both other-end mapper indexes at the opposite
 * class and return no link-class mapper. The indirect single mapper reaches the other end through
 * the association class and returns that class's mapper. LinkOrderComparer sorts LinkIdInfo
 * entries by owner id, then order value, remote id and closest id.
 */
namespace Eco.Internal
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Eco.Persistence.Connection;
	using Eco.Persistence.ORMapping;
	using Eco.UmlRt;
	using Eco.DataRepresentation;
	using Eco.Internal.Units;

	#region Utilities
	internal partial class LinkOrderComparer : IComparer
	{
		/// <summary>
		/// Each key is tried only while the result is still 0. An id pair is skipped when either
		/// side is null, which counts as equal. For example, entries with the same ObjectId and
		/// Ordervalues 2 and 5 give -3.
		/// </summary>
		public int Compare(Object Item1, Object Item2)
		{
			int result;
			LinkIdInfo left = Item1 as LinkIdInfo;
			LinkIdInfo right = Item2 as LinkIdInfo;
			result = 0;
			if (left.ObjectId != null && right.ObjectId != null)
			{
				result = left.ObjectId.Compare(right.ObjectId);
			}
			if (result == 0)
			{
				result = left.Ordervalue - right.Ordervalue;
			}
			if (result == 0 && left.RemoteId != null && right.RemoteId != null)
			{
				result = left.RemoteId.Compare(right.RemoteId);
			}
			if (result == 0 && left.ClosestId != null && right.ClosestId != null)
			{
				result = left.ClosestId.Compare(right.ClosestId);
			}
			return result;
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
		public static string ClassName(ClassReference Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool ClassNameIs(ClassReference Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		[return: TAliasType(typeof(DelphiClassType))]
		public static DelphiClassType ClassParent(ClassReference Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Type ClassInfo(ClassReference Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static bool InheritsFrom(ClassReference Self, DelphiClassType AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodImplementationFlag.Class)]
		public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode)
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
		static LinkOrderComparer()
		{
			// Runs the link unit's static constructor first, as every type in this file does.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
		}

		public LinkOrderComparer()
		{
		}
		#endregion Constructors for Delphi
	}
	#endregion Utilities

	#region Direct
	[TUnitName("Eco.Internal.BoldPMappersLinkDefault")]
	public class TBoldDirectMultiLinkDefaultMapper : TBoldMultiLinkDefaultMapper
	{
		/// <summary>
		/// The closest-end list becomes the member value, and ListOfRemoteEnd is not read. The
		/// constructor gives the remote end the same mapper index as the closest end.
		/// </summary>
		protected override void StuffValuesFromLists(ObjectContents ObjContents, int MemberIndex, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd)
		{
			ObjContents.SetMember(MemberIndex, new MultiAssociationEnd(ListOfClosestEnd));
		}

		/// <summary>
		/// Equal only when the counts match and each stored id, once translated to its new id,
		/// appears in ListOfClosestEnd. Order is not compared, so a stored [a, b] matches an
		/// incoming [b, a].
		/// </summary>
		protected override bool CompareValuesToLists(ObjectId OwningId, AssociationEnd MemberInterface, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd, IdTranslationList TranslationList)
		{
			bool equal;
			int found;
			ObjectIdList storedIds = ((MultiAssociationEnd)MemberInterface).List;
			equal = storedIds.Count == ListOfClosestEnd.Count;
			if (equal)
			{
				int index;
				int first;
				int last;
				int step;
				first = 0;
				last = storedIds.Count - 1;
				step = +1;
				index = first;
				// An empty stored list against an empty incoming list skips the loop and stays
				// equal.
				if (index <= last)
				{
					do
					{
						// Once one id is missing, equal stays false for the rest of the loop and
						// Contains is no longer called, but the loop still runs to the end.
						if (equal && ListOfClosestEnd.Contains(TranslationList.TranslateToNewId(storedIds[index])))
						{
							found = 1;
						}
						else
						{
							found = 0;
						}
						equal = found != 0;
						index += step;
					}
					while (index != (last + step));
				}
			}
			return equal;
		}

		/// <summary>
		/// Both other-end mapper indexes point at the opposite end's class. The inner link member
		/// index is -1 here, while the indirect mapper stores an association-class member index in
		/// that field.
		/// </summary>
		public TBoldDirectMultiLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd) : base(umlClass, Owner, MemberIndex, associationEnd)
		{
			IClass c = associationEnd.Class_;
			fClosestOtherEndObjectMapperIndex = c.InternalIndex;
			fClosestOtherEndMemberIndex = associationEnd.OppositeEnd.IndexInAllStructuralFeatures;
			fRemoteOtherEndObjectMapperIndex = fClosestOtherEndObjectMapperIndex;
			fRemoteInnerLinkMemberIndex = -1;
		}

		public override TBoldObjectPersistenceMapper GetLinkClassObjectMapper()
		{
			// Returns null, unlike the indirect mapper, which looks up the mapper at its closest
			// index.
			return null;
		}

		static TBoldDirectMultiLinkDefaultMapper()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
		}
	}
	#endregion Direct

	#region Indirect
	[TUnitName("Eco.Internal.BoldPMappersLinkDefault")]
	public class TBoldIndirectSingleLinkDefaultMapper : TBoldSingleLinkDefaultMapper
	{

		protected override void StuffValuesFromLists(ObjectContents ObjContents, int MemberIndex, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd)
		{
			// Id1 is the first id of the closest list, which is the association-class side set up
			// in the constructor, and Id2 is the first id of the remote list. Either is null when
			// its list is empty.
			ObjContents.SetMember(MemberIndex, new IndirectSingleAssociationEnd(FirstIdInList(ListOfClosestEnd), FirstIdInList(ListOfRemoteEnd)));
		}

		/// <summary>
		/// When Id1 is set, each list must hold exactly one id, matching the translated Id1 and Id2
		/// respectively. When Id1 is null, only the closest list must be empty, and the remote list
		/// is not checked.
		/// </summary>
		protected override bool CompareValuesToLists(ObjectId OwningId, AssociationEnd MemberInterface, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd, IdTranslationList TranslationList)
		{
			IndirectSingleAssociationEnd end;
			bool equal = true;
			end = (IndirectSingleAssociationEnd)MemberInterface;
			if (end.Id1 != null)
			{
				if (ListOfClosestEnd.Count != 1 || !ListOfClosestEnd[0].Equals(TranslationList.TranslateToNewId(end.Id1)))
				{
					equal = false;
				}
				else if (ListOfRemoteEnd.Count != 1 || !ListOfRemoteEnd[0].Equals(TranslationList.TranslateToNewId(end.Id2)))
				{
					equal = false;
				}
			}
			else if (ListOfClosestEnd.Count != 0)
			{
				equal = false;
			}
			return equal;
		}

		public TBoldIndirectSingleLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd) : base(umlClass, Owner, MemberIndex, associationEnd)
		{
			fIsIndirect = true;
			// The closest end is the association class, reached through its end pointing here. The
			// remote end is the associated class, reached through the association-class end
			// pointing away.
			IClass c = associationEnd.AssociationClass;
			fClosestOtherEndObjectMapperIndex = c.InternalIndex;
			fClosestOtherEndMemberIndex = associationEnd.AssociationClassEndPointingHere.IndexInAllStructuralFeatures;
			fRemoteOtherEndObjectMapperIndex = associationEnd.Class_.InternalIndex;
			fRemoteInnerLinkMemberIndex = associationEnd.AssociationClassEndPointingAway.IndexInAllStructuralFeatures;
		}

		public override TBoldObjectPersistenceMapper GetLinkClassObjectMapper()
		{
			// The constructor set this index to the association class's InternalIndex, so the
			// link-class mapper comes from there.
			return this[ClosestOtherEndObjectMapperIndex];
		}

		static TBoldIndirectSingleLinkDefaultMapper()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
		}
	}
	#endregion  Indirect
	[TUnitName("Eco.Internal.BoldPMappersLinkDefault")]
	public abstract class TBoldSingleLinkDefaultMapper : TBoldNonEmbeddedLinkDefaultMapper
	{
		/// <summary>
		/// Returns null for an empty list and element 0 otherwise, so any further ids are ignored.
		/// </summary>
		protected ObjectId FirstIdInList(ObjectIdList List)
		{
			ObjectId result;
			if (List.Count == 0)
			{
				result = null;
			}
			else
			{
				result = List[0];
			}
			return result;
		}

		public override bool GetIsOrdered()
		{
			return false;
		}

		static TBoldSingleLinkDefaultMapper()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
		}

		public TBoldSingleLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd) : base(umlClass, Owner, MemberIndex, associationEnd)
		{
		}
	}

	#region TBoldDirectSingleLinkDefaultMapper
	[TUnitName("Eco.Internal.BoldPMappersLinkDefault")]
	public class TBoldDirectSingleLinkDefaultMapper : TBoldSingleLinkDefaultMapper
	{
		protected override void StuffValuesFromLists(ObjectContents ObjContents, int MemberIndex, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd)
		{
			// Built from the first closest id, or null when none was read. Remote ids are not
			// read.
			ObjContents.SetMember(MemberIndex, new SingleAssociationEnd(FirstIdInList(ListOfClosestEnd), -1));
		}

		/// <summary>
		/// A stored null equals only an empty closest list. A stored id equals only a one-element
		/// list whose id matches the translated stored id, so stored 7 translated to 12 matches
		/// [12] but not [7] or [12, 13].
		/// </summary>
		protected override bool CompareValuesToLists(ObjectId OwningId, AssociationEnd MemberInterface, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd, IdTranslationList TranslationList)
		{
			ObjectId storedId;
			bool equal = true;
			storedId = ((SingleAssociationEnd)MemberInterface).Id;
			if (storedId != null)
			{
				if (ListOfClosestEnd.Count != 1 || !ListOfClosestEnd[0].Equals(TranslationList.TranslateToNewId(storedId)))
				{
					equal = false;
				}
			}
			else if (ListOfClosestEnd.Count != 0)
			{
				equal = false;
			}
			return equal;
		}

		public TBoldDirectSingleLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd) : base(umlClass, Owner, MemberIndex, associationEnd)
		{
			// Same index setup as the direct multi-link mapper: both other ends map to the
			// opposite class, and there is no inner link member.
			IClass c = associationEnd.Class_;
			fClosestOtherEndObjectMapperIndex = c.InternalIndex;
			fClosestOtherEndMemberIndex = associationEnd.OppositeEnd.IndexInAllStructuralFeatures;
			fRemoteOtherEndObjectMapperIndex = fClosestOtherEndObjectMapperIndex;
			fRemoteInnerLinkMemberIndex = -1;
		}

		public override TBoldObjectPersistenceMapper GetLinkClassObjectMapper()
		{
			return null;
		}

		static TBoldDirectSingleLinkDefaultMapper()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
		}
	}
	#endregion TBoldDirectSingleLinkDefaultMapper
}
