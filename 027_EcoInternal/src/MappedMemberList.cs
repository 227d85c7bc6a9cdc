/*
 * Pairs an object persistence mapper with an ordered list of members and gives the pair value
 * semantics. Two instances are equal when their mappers are equal and their lists hold equal items
 * in the same order. The hash is built from the same parts, so equal pairs hash alike. The
 * remaining instance and static members forward to Elrevia.Delphi.TObjectHelper to supply
 * object-style class information.
 */
using Elrevia.Delphi;
using Eco.Internal.Units;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Eco.Internal
{
   internal partial class MappedMemberList
   {
      private TBoldObjectPersistenceMapper fMapper;
      /// <summary>
      /// Held by reference, not copied, so changing the caller's list afterwards changes this
      /// instance's hash and equality.
      /// </summary>
      private ArrayList fMemberList;
      public MappedMemberList(
         TBoldObjectPersistenceMapper ObjectMapper,
         System.Collections.ArrayList MemberList)
      {
         fMapper = ObjectMapper;
         fMemberList = MemberList;
      }
      /// <summary>
      /// Starts from the mapper's hash and, for each member in order, shifts left one bit and XORs
      /// in the member's hash. For example, mapper 5 with members 3 then 1 gives (5&lt;&lt;1)^3 =
      /// 9, then (9&lt;&lt;1)^1 = 19. The shift makes the result order-sensitive, and high bits
      /// shifted out are dropped.
      /// </summary>
      public override int GetHashCode()
      {

         int Hash;

         int I;

         Hash = Mapper.GetHashCode();
         for (I = 0; I < MemberList.Count; I++)
         {
            Hash = (((Hash) << 1)) ^ (MemberList[(I)].GetHashCode());
         }

         return Hash;

      }

      public override bool Equals(object obj)
      {

         int I;
         bool Result;

         if ((obj is MappedMemberList)) {
            MappedMemberList O = ((MappedMemberList)(obj));

            // object.Equals treats two null mappers as equal, and the count check lets the loop
            // below index both lists with the same I.
            Result = object.Equals(O.Mapper, Mapper) && (O.MemberList.Count == MemberList.Count);

            // Stops at the first unequal pair, so Result stays false from then on.
            for (I = 0; Result && (I < MemberList.Count); I++)
            {
               Result = O.MemberList[(I)].Equals(MemberList[(I)]);
            }
         } else {
            Result = false;
         }

         return Result;

      }

      [Browsable(false)]
      public System.Collections.ArrayList MemberList
      {
         get
         {
            System.Collections.ArrayList result;

            result = fMemberList;

            return result;

         }
      }

      [Browsable(false)]
      public TBoldObjectPersistenceMapper Mapper
      {
         get
         {
            TBoldObjectPersistenceMapper result;

            result = fMapper;

            return result;

         }
      }

      /// <summary>
      /// Forwards to TObjectHelper; the static members below take a MappedMemberListFactory as Self
      /// instead of an instance.
      /// </summary>
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }

      [return: TAliasType(typeof(DelphiClassType))]
      public DelphiClassType ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }

      [TMethodAttribute(4u)]
      public static string ClassName(
         MappedMemberListFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(
         MappedMemberListFactory Self,
         [In] string Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,
            Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasType(typeof(DelphiClassType))]
      public static DelphiClassType ClassParent(
         MappedMemberListFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static Type ClassInfo(
         MappedMemberListFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(
         MappedMemberListFactory Self,
         DelphiClassType AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,
            AClass);
      }

      [TMethodAttribute(4u)]
      public static System.Reflection.MemberInfo MethodAddress(
         MappedMemberListFactory Self,
         [In] string AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,
            AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(
         MappedMemberListFactory Self,
         System.Reflection.MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName(Self,  ACode);
      }

      public object FieldAddress(
         [In] string AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(
         ref object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }

      /// <summary>
      /// Forces the static initializer of Eco.Internal.Units.BoldPMappers to run before this type
      /// is first used.
      /// </summary>
      static MappedMemberList() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
      }
   }
}
