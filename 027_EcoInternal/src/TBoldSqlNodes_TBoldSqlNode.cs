/*
 * Base node of a SQL expression tree. Each node records its source position, the object mapper of
 * the class its value denotes, the alias references it has pulled into a query, and optionally its
 * own TBoldSQLQuery and a TBoldSqlWCF. AliasReferenceForAlias is the hub: it reuses or adds an
 * alias reference in a query and joins each new alias to one already held through a key pair.
 * NewQuery builds a select query and, via EnsureRetrievalOfMainColumns, selects the main alias's
 * key columns. RelinquishWCF later turns that query into a WCF and gives it up.
 */
using Elrevia.Delphi;
using Eco.Collections;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.Persistence;
using Eco.Persistence.ORMapping;
using Eco.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Eco.Internal
{
   [TUnitName("Eco.Internal.BoldSqlNodes")]
   public partial class TBoldSqlNode
   {
      private int fPosition;
      /// <summary>
      /// Set by visitors such as the resolver; most methods here read ObjectMapper.MainAlias and
      /// need it assigned first.
      /// </summary>
      private TBoldObjectPersistenceMapper fObjectMapper;
      /// <summary>
      /// Created empty per node in the constructor and only appended to; it may share reference
      /// objects with other nodes through CopyAliasReferences.
      /// </summary>
      private TBoldSqlAliasReferenceList fAliasReferences;
      /// <summary>
      /// Returned as is by RelinquishWCF when set, ahead of any query.
      /// </summary>
      private TBoldSqlWCF wcf;
      private TBoldSQLQuery fQuery;

      private bool GetHasObjectMapper()
      {
         bool result;

         result = !(fObjectMapper == null);

         return result;

      }

      private bool GetHasQuery()
      {
         bool result;

         result = !(fQuery == null);

         return result;

      }

      /// <summary>
      /// Properties route through these virtual getters, but HasQuery and HasObjectMapper read the
      /// fields directly, so an override here is not seen by them.
      /// </summary>
      protected virtual TBoldSQLQuery GetQuery()
      {
         TBoldSQLQuery result;

         result = fQuery;

         return result;

      }

      protected virtual TBoldObjectPersistenceMapper GetObjectMapper()
      {
         TBoldObjectPersistenceMapper result;

         result = fObjectMapper;

         return result;

      }

      protected virtual void SetObjectMapper(
         [In] TBoldObjectPersistenceMapper Value)
      {

         // The field is assigned before the check, so after the exception the mapper stays set; a
         // null value skips the check.
         fObjectMapper = Value;
         if ((HasObjectMapper && ObjectMapper.HasAbstractMembers))
         {
            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, TypeSystem.GetResourceStringById("Eco.Internal.BoldPMConsts", "Eco.Internal.BoldPMConsts:sChildMappedClassesNotSupported"), new object[] {
                  ObjectMapper.ExpressionName}));
         }
      }

      protected virtual void SetQuery(
         [In] TBoldSQLQuery Value)
      {
         fQuery = Value;
      }

      protected internal virtual TBoldSqlAliasReferenceList GetAliasReferences()
      {
         TBoldSqlAliasReferenceList result;

         result = fAliasReferences;

         return result;

      }

      public TBoldSqlNode(
         int Position)
      {
         fPosition = Position;
         fAliasReferences = new TBoldSqlAliasReferenceList();
      }

      /// <summary>
      /// Returns an alias reference for Alias in Query, reusing one this node already holds only if
      /// Query also lists it. Otherwise the new reference is added to both Query and this node,
      /// then joined.
      /// </summary>
      public virtual TBoldSQLAliasReference AliasReferenceForAlias(
         AliasDefinition Alias,
         TBoldSQLQuery Query,
         bool ForceOwntable)
      {

         int I;

         TKeyJoinPair FkJoinPair;
         StringBuilder FAS;
         TBoldSQLAliasReference S = null;
         TBoldSQLAliasReference result;

         for (I = 0; I < fAliasReferences.Count; I++)
         {
            if (object.Equals(fAliasReferences[(I)].AliasDefinition, Alias) && Query.HasAliasReferenceInList(fAliasReferences[(I)]))
            {
               return fAliasReferences[(I)];
            }
         }

         result = Query.AddAliasReference(Alias);
         fAliasReferences.Add(result);

         // The first reference needs no join; each later one is joined to some reference already
         // in the list.
         if ((fAliasReferences.Count > 1))
         {

            FkJoinPair = null;

            // Searches in list order, which now includes the new reference itself, and keeps the
            // first alias for which FindJoinKey returns a pair. S is that alias's reference.
            for (I = 0; (FkJoinPair == null) && (I < fAliasReferences.Count); I++)
            {
               FkJoinPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype, Alias, fAliasReferences[(I)].AliasDefinition);
               if (FkJoinPair != null)
               {
                  S = fAliasReferences[(I)];
               }
            }

            // No key links Alias to any listed alias, so the message names Alias and every listed
            // alias, comma-separated.
            if (FkJoinPair == null)
            {
               FAS = new StringBuilder();
               for (I = 0; I < fAliasReferences.Count; I++)
               {
                  if ((I > 0))
                  {
                     FAS.Append(", ");
                  }
                  FAS.Append(((NamedDefinition)(fAliasReferences[(I)].AliasDefinition)).Name);
               }

               throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, TypeSystem.GetResourceStringById("Eco.Internal.BoldPMConsts", "Eco.Internal.BoldPMConsts:sUnableToJoinAliases"), new object[] {
                     ((NamedDefinition)Alias).Name, FAS.ToString()}));
            }

            // Joins Key1's columns on the new reference to Key2's on S by position. A two-column
            // key adds two join conditions, and Key2 needs at least as many columns as Key1.
            for (I = 0; I < FkJoinPair.Key1.KeyColumns.Count; I++)
            {
               Query.AddJoin(result.GetColumnReference(FkJoinPair.Key1.KeyColumns[(I)].Column.SqlName), S.GetColumnReference(FkJoinPair.Key2.KeyColumns[(I)].Column.SqlName));
            }

            // When both the first listed alias and the new one have a start-time column, they are
            // also joined on the timestamp start column.
            if (((fAliasReferences[(0)].AliasDefinition.StartTimeColumn != null)) && ((result.AliasDefinition.StartTimeColumn != null)))
            {
               Query.AddJoin(fAliasReferences[(0)].GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME), result.GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME));
            }
         }

         if (object.Equals(Alias, ObjectMapper.MainAlias))
         {
            { var temp = ObjectMapper.MainAlias.ExtentRequiresDiscriminator; }
         }

         return result;

      }

      /// <summary>
      /// Returns the current query; unlike RelinquishWCF it leaves fQuery in place.
      /// </summary>
      public virtual TBoldSQLQuery RelinquishQuery()
      {
         TBoldSQLQuery result;

         result = fQuery;

         return result;

      }

      public virtual TBoldSqlWCF RelinquishWCF()
      {

         TBoldSQLAliasReference Alias;
         int I;
         TBoldSqlWCF result;

         // A WCF set through the WCF property wins, and the query is left untouched.
         if ((wcf != null))
         {
            result = wcf;
         }
         else
         {
            if ((fQuery != null))
            {
               Alias = fQuery.MainAlias;
               // Retrieval is reset to just the main alias's id key columns, replacing whatever
               // was added before.
               fQuery.ClearColumnsToRetrieve();
               if (Alias.AliasDefinition.HasIdKey)
               {
                  for (I = 0; I < Alias.AliasDefinition.IdKey.KeyColumns.Count; I++)
                  {
                     fQuery.AddColumnToRetrieve(Alias.GetColumnReference(Alias.AliasDefinition.IdKey.KeyColumns[(I)].Column.SqlName));
                  }
               }
               else
               {
                  // Thrown after the retrieval list was cleared, so the query is left with no
                  // columns to retrieve.
                  throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, TypeSystem.GetResourceStringById("Eco.Internal.BoldPMConsts", "Eco.Internal.BoldPMConsts:sAliasHasNoIdKey"), new object[] {
                        Alias.AliasName}));
               }
               result = new TBoldSQLWCFWithQuery(fQuery);
               // The query now belongs to the WCF. wcf is not set here, so a later call returns
               // null unless WCF is assigned.
               fQuery = null;
            }
            else
            {
               result = null;
            }
         }
         return result;

      }

      public virtual void AcceptVisitor(
         TBoldSqlNodeVisitor V)
      {
         V.VisitTBoldSqlNode(this);
      }

      public void NewQuery(
         TBoldSQLNameSpace NameSpace)
      {
         // Needs ObjectMapper set, since the follow-up call reads its main alias; any earlier
         // query is replaced.
         fQuery = new TBoldSQLQuery(TBoldSQLQueryMode.qmSelect, NameSpace.Database.Config, NameSpace);
         EnsureRetrievalOfMainColumns();
      }

      public void EnsureRetrievalOfMainColumns()
      {

         TBoldSQLAliasReference LAliasRef;
         KeyImplementation LKey;

         Query.ClearColumnsToRetrieve();
         LAliasRef = AliasReferenceForAlias(ObjectMapper.MainAlias, Query, true);

         LKey = null;
         // Picks the last id key in enumeration order, or the first key when none is an id key. An
         // alias with no keys leaves LKey null, and the loop below then throws.
         foreach (KeyImplementation I in LAliasRef.AliasDefinition.Keys)
         {
            if (((LKey == null)) || I.Key.IsId)
            {
               LKey = I;
            }
         }

         for (int I = 0; I < LKey.KeyColumns.Count; I++)
         {
            Query.AddColumnToRetrieve(LAliasRef.GetColumnReference(LKey.KeyColumns[(I)].Column.SqlName));
         }
      }

      /// <summary>
      /// Appends the other node's reference objects without copying or de-duplicating them, so both
      /// nodes share them.
      /// </summary>
      public void CopyAliasReferences(
         TBoldSqlNode node)
      {

         int I;

         for (I = 0; I < node.GetAliasReferences().Count; I++)
         {
            fAliasReferences.Add(node.GetAliasReferences()[(I)]);
         }
      }

      [Browsable(false)]
      public int Position
      {
         get
         {
            int result;

            result = fPosition;

            return result;

         }
      }

      [Browsable(false)]
      public TBoldObjectPersistenceMapper ObjectMapper
      {
         get
         {
            TBoldObjectPersistenceMapper result;

            result = GetObjectMapper();

            return result;

         }
         [param: In]
         set
         {
            SetObjectMapper(value);
         }
      }

      [Browsable(false)]
      public TBoldSqlWCF WCF
      {
         get
         {
            TBoldSqlWCF result;

            result = wcf;

            return result;

         }
         set
         {
            wcf = value;
         }
      }

      [Browsable(false)]
      public TBoldSQLQuery Query
      {
         get
         {
            TBoldSQLQuery result;

            result = GetQuery();

            return result;

         }
         [param: In]
         set
         {
            SetQuery(value);
         }
      }

      [Browsable(false)]
      public bool HasQuery
      {
         get
         {
            bool result;

            result = GetHasQuery();

            return result;

         }
      }

      [Browsable(false)]
      public bool HasObjectMapper
      {
         get
         {
            bool result;

            result = GetHasObjectMapper();

            return result;

         }
      }

      /// <summary>
      /// A null Query falls back to this node's own query, and the call can add the main alias to
      /// that query.
      /// </summary>
      public TBoldSQLAliasReference MainAliasRef(
         TBoldSQLQuery Query)
      {

         TBoldSQLAliasReference result;

         if ((Query == null))
         {
            Query = this.Query;
         }
         result = AliasReferenceForAlias(ObjectMapper.MainAlias, Query, true);

         return result;

      }

      /// <summary>
      /// Forwards to TObjectHelper; the static class-information members below take a
      /// SqlNodeFactory as Self.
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
         SqlNodeFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(
         SqlNodeFactory Self,
         [In] string Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,
            Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasType(typeof(DelphiClassType))]
      public static DelphiClassType ClassParent(
         SqlNodeFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static Type ClassInfo(
         SqlNodeFactory Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(
         SqlNodeFactory Self,
         DelphiClassType AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,
            AClass);
      }

      [TMethodAttribute(4u)]
      public static System.Reflection.MemberInfo MethodAddress(
         SqlNodeFactory Self,
         [In] string AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,
            AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(
         SqlNodeFactory Self,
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
      /// Forces the static initializer of Eco.Internal.Units.BoldSqlNodes to run before this type
      /// is first used.
      /// </summary>
      static TBoldSqlNode() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlNodes).TypeHandle);
      }

      /// <summary>
      /// Linear search of the mapper's aliases by object.Equals, stopping at the first match; an
      /// empty alias set gives false.
      /// </summary>
      private static bool ContainsAlias(
         TBoldObjectPersistenceMapper mapper,
         AliasDefinition Alias)
      {

         bool result = false;
         IEnumerator AliasEnumerator;

         AliasEnumerator = mapper.Aliases.GetEnumerator();
         while ((result == false) && AliasEnumerator.MoveNext())
         {
            result = object.Equals((AliasDefinition)AliasEnumerator.Current, Alias);
         }

         return result;

      }
   }
}
