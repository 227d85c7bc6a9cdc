/*
 * Base visitor for the SQL expression node tree, with one empty virtual hook per node type. A
 * node's AcceptVisitor calls the hook for its own type, so a subclass such as the resolver
 * overrides only the hooks it needs. Every other node type is passed over silently. The remaining
 * members forward to Elrevia.Delphi.TObjectHelper for object-style class information.
 */
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using System;
using System.Runtime.InteropServices;

namespace Eco.Internal
{
   [TUnitName("Eco.Internal.BoldSqlNodes")]
   public partial class TBoldSqlNodeVisitor
   {
      /// <summary>
      /// Reached from TBoldSqlNode.AcceptVisitor. The node classes shown call base.AcceptVisitor
      /// first, so this hook runs before the type-specific one.
      /// </summary>
      protected internal virtual void VisitTBoldSqlNode(
         TBoldSqlNode N)
      {
      }

      protected internal virtual void VisitTBoldSqlListCoercion(
         TBoldSqlListCoercion N)
      {
      }

      protected internal virtual void VisitTBoldSqlOperation(
         TBoldSqlOperation N)
      {
      }

      /// <summary>
      /// The resolver overrides this to visit the collection argument before the loop variable and
      /// the remaining arguments.
      /// </summary>
      protected internal virtual void VisitTBoldSqlIteration(
         TBoldSqlIteration N)
      {
      }

      protected internal virtual void VisitTBoldSqlMember(
         TBoldSqlMember N)
      {
      }

      protected internal virtual void VisitTBoldSqlLiteral(
         TBoldSqlLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlStrLiteral(
         TBoldSqlStrLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlFloatLiteral(
         TBoldSqlFloatLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlEnumLiteral(
         TBoldSqlEnumLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlIntLiteral(
         TBoldSqlIntLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlDateLiteral(
         TBoldSqlDateLiteral N)
      {
      }

      protected internal virtual void VisitTBoldSqlTimeLiteral(
         TBoldSqlTimeLiteral N)
      {
      }

      /// <summary>
      /// Bindings and references have separate hooks, so a visitor can treat a variable's
      /// declaration and its uses differently.
      /// </summary>
      protected internal virtual void VisitTBoldSqlVariableBinding(
         TBoldSqlVariableBinding N)
      {
      }

      protected internal virtual void VisitTBoldSqlVariableReference(
         TBoldSqlVariableReference N)
      {
      }

      protected internal virtual void VisitTBoldSqlTypeNode(
         TBoldSqlTypeNode N)
      {
      }

      /// <summary>
      /// Forwards to TObjectHelper, as do ClassType, FieldAddress and Dispatch on this instance.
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

      /// <summary>
      /// The static class-information members take a SqlNodeVisitorFactory as Self rather than a
      /// visitor instance and pass it straight to TObjectHelper.
      /// </summary>
      [TMethodAttribute(4u)]
      public static string ClassName(
         SqlNodeVisitorFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(
         SqlNodeVisitorFactory Self,
         [In] string Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,
            Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasType(typeof(DelphiClassType))]
      public static DelphiClassType ClassParent(
         SqlNodeVisitorFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static Type ClassInfo(
         SqlNodeVisitorFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(
         SqlNodeVisitorFactory Self,
         DelphiClassType AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,
            AClass);
      }

      [TMethodAttribute(4u)]
      public static System.Reflection.MemberInfo MethodAddress(
         SqlNodeVisitorFactory Self,
         [In] string AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,
            AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(
         SqlNodeVisitorFactory Self,
         System.Reflection.MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName(Self,  ACode);
      }

      public object FieldAddress(
         [In] string AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }

      /// <summary>
      /// Message is passed by reference, which lets the callee replace it.
      /// </summary>
      public void Dispatch(
         ref object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }

      /// <summary>
      /// Forces the static initializer of Eco.Internal.Units.BoldSqlNodes to run before this type
      /// is first used.
      /// </summary>
      static TBoldSqlNodeVisitor() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodes).TypeHandle);
      }
   }
}
