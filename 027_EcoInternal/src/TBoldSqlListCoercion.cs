/*
 * Wraps a single child node in the SQL expression tree; the child is fixed at construction and
 * read back through Child.
 */
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using System.ComponentModel;

namespace Eco.Internal
{
   [TUnitName("Eco.Internal.BoldSqlNodes")]
   public class TBoldSqlListCoercion : TBoldSqlNode
   {
      private TBoldSqlNode fChild;
      public TBoldSqlListCoercion(
         int Position,
         TBoldSqlNode Child) :
            base(Position)
      {
         fChild = Child;
      }

      /// <summary>
      /// Runs the base hook VisitTBoldSqlNode before VisitTBoldSqlListCoercion, which the resolver
      /// uses to copy the child's mapper.
      /// </summary>
      public override void AcceptVisitor(
         TBoldSqlNodeVisitor V)
      {
         base.AcceptVisitor(V);
         V.VisitTBoldSqlListCoercion(this);
      }

      [Browsable(false)]
      public TBoldSqlNode Child
      {
         get
         {
            TBoldSqlNode result;

            result = fChild;

            return result;

         }
      }

      static TBoldSqlListCoercion() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodes).TypeHandle);
      }
   }
}
