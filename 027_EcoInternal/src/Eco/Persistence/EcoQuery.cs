/*
 * Builds SQL equality join conditions between two table aliases by pairing their matching key
 * definitions, and declares an abstract base for link member persistence mappers. FindJoinKey
 * scans the first alias's keys and looks up a key of the same name in the second alias, keeping
 * the preferred pair. Callers may then set alias postfixes and the timestamp flag, and call
 * GenerateJoinConditions to append one condition string per key column. The mapper class gets the
 * other end's object mapper from its subclass and indexes the system mapper's object mappers.
 * Static constructors run each unit's class constructor before the type is first used.
 */
using System.Collections.Specialized;
using System.Globalization;
using Elrevia.Delphi;
using eco = global::Eco;
using Eco.Collections;
using Eco.Persistence.ORMapping;
using Eco.Persistence.Configuration;
using Sy = global::System;


namespace Eco.Persistence
{
  [TUnitNameAttribute("Eco.Persistence.SelectQuery")]
  public partial class TKeyJoinPair
  {
    
    /// <summary>
    /// Key columns are read by position, so Key2 must have at least as many KeyColumns as Key1.
    /// </summary>
    private Eco.Persistence.ORMapping.KeyImplementation fKey1;
    
    private Eco.Persistence.ORMapping.KeyImplementation fKey2;
    
    /// <summary>
    /// Set to true by the constructor, so the start-time condition is added by default.
    /// </summary>
    private bool fIncludeTimeStampInJoin;
    
    /// <summary>
    /// Appended to the alias name to form Alias1EffectiveName, which lets one alias appear twice
    /// under different names; a null postfix adds nothing.
    /// </summary>
    private string fAlias1PostFix;
    
    private string fAlias2PostFix;

    public TKeyJoinPair(Eco.Persistence.ORMapping.KeyImplementation key1, Eco.Persistence.ORMapping.KeyImplementation key2)
    {
      fKey1 = key1;
      fKey2 = key2;
      fIncludeTimeStampInJoin = true;
    }

    /// <summary>
    /// Appends to the list without clearing it, pairing Key1 and Key2 columns by index; for
    /// example, alias A with postfix 1 joined to alias B on column Id adds A1.Id = B.Id, with each
    /// name quoted by config.QuoteName.
    /// </summary>
    public void GenerateJoinConditions(StringCollection list, SqlDatabaseConfig config)
    {
      int i;
      int lastIndex;
      // If Key1 has no key columns, lastIndex is -1 and no column condition is added.
      lastIndex = Key1.KeyColumns.Count - 1;
      for (i = 0; (i <= lastIndex); i++)
      {
        list.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = {2}.{3}"
          , config.QuoteName(Alias1EffectiveName), config.QuoteName(Key1.KeyColumns[i].Column.SqlName), config
          .QuoteName(Alias2EffectiveName), config.QuoteName(Key2.KeyColumns[i].Column.SqlName)));
      }
      
      // The start-time equality is added only when the flag is set and both aliases define a start
      // time column.
      if (IncludeTimeStampInJoin && (Key1.Alias.StartTimeColumn != null) 
        && (Key2.Alias.StartTimeColumn != null))
      {
        list.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = {2}.{3}"
          , config.QuoteName(Alias1EffectiveName), config.QuoteName(Key1.Alias.StartTimeColumn.Column.SqlName)
          , config.QuoteName(Alias2EffectiveName), config.QuoteName(Key2.Alias.StartTimeColumn.Column.SqlName)));
      }
    }

    /// <summary>
    /// Self is not read. Returns null when the aliases share no key name. The first match is taken;
    /// an Id key replaces a non-Id choice; a non-Id choice is also replaced by a later pair whose
    /// Key2 has no more discriminator, key or constant columns, so with equal counts the later key
    /// wins. Once an Id key is chosen, nothing replaces it, because both replacement tests need the
    /// current choice to be non-Id.
    /// </summary>
    [TMethodAttribute(4u)]
    public static TKeyJoinPair FindJoinKey(KeyJoinPairFactory Self, Eco.Persistence.ORMapping.AliasDefinition @Alias1, Eco.Persistence.ORMapping.AliasDefinition @Alias2)
    {
      KeyImplementation key2;
      
      TKeyJoinPair result;
      Sy.Collections.IEnumerator KeyEnum;
      KeyImplementation key1;
      
      result = null;
      KeyEnum = ((Sy.Collections.IEnumerable) Alias1.Keys).GetEnumerator();
      try
      {
        for (;;)
        {
          if (!KeyEnum.MoveNext())
            break;
          key1 = (KeyEnum.Current as KeyImplementation);
          key2 = ((KeyImplementation) Alias2.Keys[key1.Key.Name]);
          // A null lookup result means Alias2 has no usable key of that name, so the key is
          // skipped.
          if ((key2 != null))
          {
            if (((result == null) || (!result.Key1.Key.IsId && key1.Key.IsId) || ((!result.Key1.Key.IsId && (key2
              .DiscriminatorColumns.Count <= result.Key2.DiscriminatorColumns.Count)) 
              && (key2.KeyColumns.Count <= result.Key2.KeyColumns.Count) 
              && (key2.ConstantColumns.Count <= result.Key2.ConstantColumns.Count))))
            {
              result = new TKeyJoinPair(key1, key2);
            }
          }
        }
      }
      finally
      {
        // Disposes the enumerator if it supports it, as a foreach loop would, even when the loop
        // throws.
        Sy.IDisposable disposable = (KeyEnum as Sy.IDisposable);
        if ((disposable != null))
          disposable.Dispose();
        disposable = null;
        KeyEnum = null;
      }
      return result;
    }
    [Sy.ComponentModel.Browsable(false)]
    public Eco.Persistence.ORMapping.KeyImplementation Key1
    {
      get
      {
        return fKey1;
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public Eco.Persistence.ORMapping.KeyImplementation Key2
    {
      get
      {
        return fKey2;
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public bool IncludeTimeStampInJoin
    {
      get
      {
        return fIncludeTimeStampInJoin;
      }
      set
      {
        fIncludeTimeStampInJoin = value;
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public string Alias1PostFix
    {
      get
      {
        return fAlias1PostFix;
      }
      set
      {
        fAlias1PostFix = value;
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public string Alias2PostFix
    {
      get
      {
        return fAlias2PostFix;
      }
      set
      {
        fAlias2PostFix = value;
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public string Alias1EffectiveName
    {
      get
      {
        // Built fresh on each read, so a postfix change affects conditions generated afterwards.
        return string.Concat(Key1.Alias.Name, Alias1PostFix);
      }
    }
    [Sy.ComponentModel.Browsable(false)]
    public string Alias2EffectiveName
    {
      get
      {
        return string.Concat(Key2.Alias.Name, Alias2PostFix);
      }
    }
    /// <summary>
    /// This and the class-level members below only forward to TObjectHelper, passing this instance
    /// or Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasTypeAttribute(typeof(DelphiClassType))]
    public DelphiClassType ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    [TMethodAttribute(4u)]
    public static string ClassName(KeyJoinPairFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(KeyJoinPairFactory Self, [Sy.Runtime.InteropServices.InAttribute()] string @Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(DelphiClassType))]
    public static DelphiClassType ClassParent(KeyJoinPairFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethodAttribute(4u)]
    public static Sy.Type ClassInfo(KeyJoinPairFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(KeyJoinPairFactory Self, DelphiClassType @AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethodAttribute(4u)]
    public static Sy.Reflection.MemberInfo MethodAddress(KeyJoinPairFactory Self, [Sy.Runtime.InteropServices.InAttribute()] string @AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethodAttribute(4u)]
    public static string MethodName(KeyJoinPairFactory Self, Sy.Reflection.MemberInfo @ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([Sy.Runtime.InteropServices.InAttribute()] string @AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object @Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the SelectQuery unit's class constructor before any use of this type.
    /// </summary>
    static TKeyJoinPair()
    {
      Sy.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Persistence.Units.SelectQuery).TypeHandle);
    }
  } // class TKeyJoinPair

}// unit SelectQuery

namespace Eco.Internal
{
  [TUnitNameAttribute("Eco.Internal.BoldPMappersLinkDefault")]
  public abstract class TBoldLinkDefaultMapper : TBoldMemberPersistenceMapper
  {

    /// <summary>
    /// Subclasses decide which object mapper serves the opposite end of the link;
    /// OtherEndObjectMapper calls this on every read.
    /// </summary>
    protected abstract TBoldObjectPersistenceMapper GetOtherEndObjectMapper();

    /// <summary>
    /// The index goes straight to SystemPersistenceMapper.ObjectPersistenceMappers, so that
    /// collection sets the valid range.
    /// </summary>
    private TBoldObjectPersistenceMapper GetObjectPersistenceMappers(int Index)
    {
      return SystemPersistenceMapper.ObjectPersistenceMappers[Index];
    }


    [Sy.ComponentModel.Browsable(false)]
    public TBoldObjectPersistenceMapper OtherEndObjectMapper
    {
      get
      {
        return GetOtherEndObjectMapper();
      }
    }

    /// <summary>
    /// IndexerName gives the indexer the metadata name ObjectPersistenceMappers instead of Item.
    /// </summary>
    [Sy.Runtime.CompilerServices.IndexerName("ObjectPersistenceMappers")]
    [Sy.ComponentModel.Browsable(false)]
    public TBoldObjectPersistenceMapper this[int Index]
    {
      get
      {
        return GetObjectPersistenceMappers(Index);
      }
    }
    /// <summary>
    /// Runs the BoldPMappersLinkDefault unit's class constructor before this type is first used.
    /// </summary>
    static TBoldLinkDefaultMapper()
    {
      Sy.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
    }
    #region Construction and destruction

    /// <summary>creates an instance of TBoldLinkDefaultMapper</summary>
    public TBoldLinkDefaultMapper(eco::UmlRt.IClass umlClass, TBoldObjectPersistenceMapper Owner, [Sy.Runtime.InteropServices.InAttribute()] int MemberIndex, eco::UmlRt.IStructuralFeature StructuralFeature)
      : base(umlClass, Owner, MemberIndex, StructuralFeature)
    {
    }
    #endregion Construction and destruction
   } // class TBoldLinkDefaultMapper

}// unit BoldPMappersLinkDefault
