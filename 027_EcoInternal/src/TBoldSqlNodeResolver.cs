/*
 * Walks a tree of SQL expression nodes and fills in what later query building reads: each node's
 * object mapper, each operation's symbol, loop-variable and same-operation flags, and reference
 * counts on variable bindings. Execute visits the external variables, then the root. The
 * operation, iteration, member and list-coercion hooks resolve a node's children before the node
 * itself, so the node's mapper can be derived from theirs. Variable bindings and type nodes take
 * their mapper from the system mapper by TopSortedIndex.
 */
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.Persistence;
using Eco.Persistence.ORMapping;
using System;

namespace Eco.Internal
{
   [TUnitNameAttribute("Eco.Internal.BoldSqlNodesResolver")]
   public class TBoldSqlNodeResolver : TBoldSqlNodeVisitor
   {
      private TBoldSystemPersistenceMapper fSystemMapper;
      private TBoldSqlNode fRootNode;
      private TBoldSqlNodeList fExternalVariables;

      protected internal override void VisitTBoldSqlNode(TBoldSqlNode N)
      {
      }

      protected internal override void VisitTBoldSqlListCoercion(TBoldSqlListCoercion N)
      {
         N.Child.AcceptVisitor(this);
         N.ObjectMapper = N.Child.ObjectMapper;
      }

      protected internal override void VisitTBoldSqlOperation(TBoldSqlOperation N)
      {

         // Only nodes whose runtime type is exactly TBoldSqlOperation are handled; derived node
         // types get no work from this method.
         if ((N.GetType() == typeof(TBoldSqlOperation)))
         {
            N.Symbol = TBoldSqlSymbols.FindSymbolByName(N.OperationName);
            // Arguments are resolved before the symbol derives this node's mapper from them on the
            // last line.
            N.Args.TraverseList(this);

            int J;
            for (J = 0; J < N.Args.Count; J++)
            {
               // Flags nested arguments with the same name using an ordinal, case-sensitive
               // compare. In a + (b + c) the inner + is marked, while an inner * is not.
               if ((N.Args[(J)] is TBoldSqlOperation) && (String.CompareOrdinal(((TBoldSqlOperation)(N.Args[(J)])).OperationName, N.OperationName) == 0))
               {
                  ((TBoldSqlOperation)(N.Args[(J)])).ParentIsSameOperation = true;
               }
            }

            N.ObjectMapper = N.Symbol.ResolveObjectMapper(N);
         }
      }

      protected internal override void VisitTBoldSqlIteration(TBoldSqlIteration N)
      {
         // The first argument, the collection iterated over, is resolved first;
         // the loop variable takes its mapper from that collection.
         N.Args[0].AcceptVisitor(this);
         N.LoopVar.ObjectMapper = N.Args[0].ObjectMapper;
         // Because the mapper was set just above, a loop variable that is a variable binding skips
         // its TopSortedIndex lookup.
         N.LoopVar.AcceptVisitor(this);
         N.LoopVar.IsLoopVar = true;

         int I;
         // Starts at 1 since the collection argument was already visited.
         for (I = 1; I < N.Args.Count; I++)
         {
            N.Args[(I)].AcceptVisitor(this);
         }
         N.Symbol = TBoldSqlSymbols.FindSymbolByName(N.OperationName);
         N.ObjectMapper = N.Symbol.ResolveObjectMapper(N);
      }

      protected internal override void VisitTBoldSqlMember(TBoldSqlMember N)
      {
         N.MemberOf.AcceptVisitor(this);
         // MemberOf.ObjectMapper[MemberIndex] yields the key into MemberPersistenceMappers. Only
         // link mappers give this node a mapper, that of the class at the other end; other member
         // mappers leave it unset.
         N.MemberMapper = N.MemberOf.ObjectMapper.MemberPersistenceMappers[(N.MemberOf.ObjectMapper[(N.MemberIndex)])];
         if ((N.MemberMapper is TBoldLinkDefaultMapper))
         {
            N.ObjectMapper = ((TBoldLinkDefaultMapper)(N.MemberMapper)).OtherEndObjectMapper;
         }
      }

      protected internal override void VisitTBoldSqlLiteral(TBoldSqlLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlStrLiteral(TBoldSqlStrLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlFloatLiteral(TBoldSqlFloatLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlEnumLiteral(TBoldSqlEnumLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlDateLiteral(TBoldSqlDateLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlTimeLiteral(TBoldSqlTimeLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlIntLiteral(TBoldSqlIntLiteral N)
      {
      }

      protected internal override void VisitTBoldSqlVariableBinding(TBoldSqlVariableBinding N)
      {
         // A binding that already has a mapper keeps it, and a TopSortedIndex of -1 leaves it
         // without one.
         if ((!N.HasObjectMapper) && (N.TopSortedIndex != -1))
         {
            N.ObjectMapper = fSystemMapper.ObjectPersistenceMappers[(N.TopSortedIndex)];
         }
      }

      protected internal override void VisitTBoldSqlVariableReference(TBoldSqlVariableReference N)
      {
         // Records the binding's count as it stands after this reference's own AddRef, so the
         // value depends on visit order.
         N.VariableBinding.AddRef();
         N.RefCount = N.VariableBinding.RefCount;
      }

      protected internal override void VisitTBoldSqlTypeNode(TBoldSqlTypeNode N)
      {
         N.ObjectMapper = fSystemMapper.ObjectPersistenceMappers[(N.TopSortedIndex)];
      }

      public TBoldSqlNodeResolver(
         TBoldSystemPersistenceMapper SystemMapper,
         TBoldSqlNode RootNode,
         TBoldSqlNodeList ExternalVariables)
      {
         fRootNode = RootNode;
         fExternalVariables = ExternalVariables;
         fSystemMapper = SystemMapper;
      }

      public void Execute()
      {
         // External variables are visited first so their bindings carry mappers before the root
         // tree is walked; a null list or root is skipped.
         if ((fExternalVariables != null))
         {
            int I;
            for (I = 0; I < fExternalVariables.Count; I++)
            {
               fExternalVariables[(I)].AcceptVisitor(this);
            }
         }

         if ((fRootNode != null))
         {
            fRootNode.AcceptVisitor(this);
         }
      }

      static TBoldSqlNodeResolver() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodesResolver).TypeHandle);
      }
   }
}
