/*
 * Operation node of the SQL expression tree: an operator or function name with an ordered argument
 * list. The constructor fixes the name and flags associative operators. The resolver later binds
 * Symbol from the name and sets ParentIsSameOperation on same-named nested arguments.
 */
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using System;
using System.ComponentModel;

namespace Eco.Internal
{
   [TUnitName("Eco.Internal.BoldSqlNodes")]
   public class TBoldSqlOperation : TBoldSqlNode
   {
      private TBoldSqlNodeList fArgs;
      private string fOperationName;
      private TBoldSqlSymbol fSymbol;
      private bool fIsAssociative;
      /// <summary>
      /// True when this node is an argument of an operation with the same name, for example the
      /// inner + of a + (b + c).
      /// </summary>
      private bool fParentIsSameOperation;
      public TBoldSqlOperation(
         int Position,
         string OperationName) :
            base(Position)
      {
         fOperationName = OperationName;
         fArgs = new TBoldSqlNodeList();

         // The compare is ordinal and case-sensitive: exactly +, *, or and and are associative, so
         // AND or - leave the flag false.
         if (((String.CompareOrdinal(OperationName, "+") == 0) || (String.CompareOrdinal(OperationName, "*") == 0) || (String.CompareOrdinal(OperationName, "or") == 0)) || (String.CompareOrdinal(OperationName, "and") == 0))
         {
            fIsAssociative = true;
         }
      }

      /// <summary>
      /// VisitTBoldSqlNode runs first, then VisitTBoldSqlOperation; argument nodes are not visited
      /// here, so the visitor decides when to reach them.
      /// </summary>
      public override void AcceptVisitor(
         TBoldSqlNodeVisitor V)
      {
         base.AcceptVisitor(V);
         V.VisitTBoldSqlOperation(this);
      }

      [Browsable(false)]
      public TBoldSqlNodeList Args
      {
         get
         {
            TBoldSqlNodeList result;

            result = fArgs;

            return result;

         }
      }

      [Browsable(false)]
      public string OperationName
      {
         get
         {
            string result;

            result = fOperationName;

            return result;

         }
      }

      [Browsable(false)]
      public TBoldSqlSymbol Symbol
      {
         get
         {
            TBoldSqlSymbol result;

            result = fSymbol;

            return result;

         }
         set
         {
            fSymbol = value;
         }
      }

      [Browsable(false)]
      public bool IsAssociative
      {
         get
         {
            bool result;

            result = fIsAssociative;

            return result;

         }
      }

      [Browsable(false)]
      public bool ParentIsSameOperation
      {
         get
         {
            bool result;

            result = fParentIsSameOperation;

            return result;

         }
         set
         {
            fParentIsSameOperation = value;
         }
      }

      static TBoldSqlOperation() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodes).TypeHandle);
      }
   }
}
