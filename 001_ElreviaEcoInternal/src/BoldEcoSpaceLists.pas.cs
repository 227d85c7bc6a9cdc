/*
 * Keeps an ordered list of cache locators in an ArrayList, with an optional Hashtable keyed by the
 * locator itself for faster membership tests. Each method that changes membership updates the
 * ArrayList and, when the hashtable exists, makes the same change in it. Move and Exchange reorder
 * only the ArrayList, because the set of members stays the same. Contains and get_LocatorInList
 * use the hashtable when it is present and otherwise scan the list. The remaining object-model
 * queries forward to TObjectHelper.
 */
namespace Eco.Internal {
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Eco.Internal.CoreGate;
using System.Collections;
using Eco.Internal.Units;
using System.ComponentModel;

[TUnitNameAttribute("Elrevia.Eco.Internal.BoldEcoSpaceLists")]
public partial class TBoldObjectLocatorList
 {
  /// <summary>
  /// Holds the order and duplicates; indexes refer to positions here.
  /// </summary>
  private ArrayList locators;
  /// <summary>
  /// Optional set of members used by Contains; when non-null it must hold exactly the locators in
  /// the list, so every change in membership is applied to both.
  /// </summary>
  private Hashtable locatorLookup;

  public TBoldObjectLocatorList()
  {
    locators = new ArrayList();
    locatorLookup = null;
  }

  public void Add(IDefaultCacheLocatorInternal NewLocator)
  {
    locators.Add(NewLocator);
    if (locatorLookup != null)
    {
      locatorLookup.Add(NewLocator, NewLocator);
    }
  }

  public void Clear()
  {
    // Replaces the storage with a new empty list and drops the lookup, returning the object to its
    // just-constructed state.
    locators = new ArrayList();
    locatorLookup = null;
  }

  public void Insert(int Index, IDefaultCacheLocatorInternal NewLocator)
  {
    locators.Insert(Index, NewLocator);
    if (locatorLookup != null)
    {
      locatorLookup.Add(NewLocator, NewLocator);
    }
  }

  public int IndexOf(IDefaultCacheLocatorInternal Locator)
  {
    int Result = 0;
    Result = locators.IndexOf(Locator);
    return Result;
  }

  public void Remove(IDefaultCacheLocatorInternal Locator)
  {
    // Only the first occurrence is removed; an absent locator leaves both structures unchanged.
    int index = 0;
    index = IndexOf(Locator);
    if (index != -1)
    {
      locators.RemoveAt(index);
      if (locatorLookup != null)
      {
        locatorLookup.Remove(Locator);
      }
    }
  }

  public void RemoveByIndex(int index)
  {
    // The lookup entry is removed before RemoveAt, because after RemoveAt the index refers to the
    // next element.
    if (locatorLookup != null)
    {
      locatorLookup.Remove(locators[index]);
    }
    locators.RemoveAt(index);
  }

  public void Ensure(IDefaultCacheLocatorInternal NewLocator)
  {
    // Adds the locator only if it is not already a member, so repeated calls do not create
    // duplicates.
    if (!get_LocatorInList(NewLocator))
      Add(NewLocator);
  }

  public void Move(int CurIndex, int NewIndex)
  {
    if (CurIndex != NewIndex)
    {
      // NewIndex is a position in the list after the removal: for [A,B,C], Move(0,2) removes A to
      // give [B,C], then inserts it at 2 to give [B,C,A].
      object temp;
      temp = locators[CurIndex];
      locators.RemoveAt(CurIndex);
      locators.Insert(NewIndex, temp);
    }
  }

  public void Exchange(int CurIndex, int NewIndex)
  {
    if (CurIndex != NewIndex)
    {
      object temp;
      temp = locators[CurIndex];
      locators[CurIndex] = locators[NewIndex];
      locators[NewIndex] = temp;
    }
  }

  public bool Contains(IDefaultCacheLocatorInternal Locator)
  {
    bool Result = false;
    // A hashtable key check avoids the linear scan that ArrayList.Contains performs over every
    // element.
    if (locatorLookup != null)
      Result = locatorLookup.ContainsKey(Locator);
    else
      Result = locators.Contains(Locator);
    return Result;
  }

  [IndexerName("Locators")]
  [BrowsableAttribute(false)]
  public IDefaultCacheLocatorInternal this[int index]
  {
    get
    {
      IDefaultCacheLocatorInternal Result = null;
      Result = ((IDefaultCacheLocatorInternal) locators[index]);
      return Result;
    }

    set
    {
      IDefaultCacheLocatorInternal NewLocator = value;
      object changedLocator;
      changedLocator = locators[index];
      // This is a reference comparison, so assigning the same instance does nothing and the lookup
      // is not touched.
      if (changedLocator != (object) NewLocator)
      {
        locators[index] = NewLocator;
        if (locatorLookup != null)
        {
          // The old locator's key is replaced with the new one so that the lookup matches the list
          // again.
          locatorLookup.Remove(changedLocator);
          locatorLookup.Add(NewLocator, NewLocator);
        }
      }
    }
  }

  public bool get_LocatorInList(IDefaultCacheLocatorInternal Locator)
  {
    bool Result = false;
    Result = Contains(Locator);
    return Result;
  }

  [BrowsableAttribute(false)]
  public int Count
  {
    get
    {
      int Result = 0;
      Result = locators.Count;
      return Result;
    }
  }

  [BrowsableAttribute(false)]
  public bool HasMembersIndex
  {
    get
    {
      bool Result = false;
      // Always false; nothing in this class maintains an index of members.
      Result = false;
      return Result;
    }
  }

  public void Free()
  {
    // These members give Delphi-style object-model calls and forward each one to TObjectHelper.
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(DelphiClassRef))]
  public DelphiClassRef ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  [TMethodAttribute(4u)]
  public static string ClassName(TBoldObjectLocatorList.InstanceHandle Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethodAttribute(4u)]
  public static bool ClassNameIs(TBoldObjectLocatorList.InstanceHandle Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethodAttribute(4u)]
  [return: TAliasType(typeof(DelphiClassRef))]
  public static DelphiClassRef ClassParent(TBoldObjectLocatorList.InstanceHandle Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethodAttribute(4u)]
  public static Type ClassInfo(TBoldObjectLocatorList.InstanceHandle Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethodAttribute(4u)]
  public static bool InheritsFrom(TBoldObjectLocatorList.InstanceHandle Self, DelphiClassRef AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethodAttribute(4u)]
  public static MemberInfo MethodAddress(TBoldObjectLocatorList.InstanceHandle Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethodAttribute(4u)]
  public static string MethodName(TBoldObjectLocatorList.InstanceHandle Self, MemberInfo ACode)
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

  static TBoldObjectLocatorList()
  {
    // Forces the class constructor of BoldEcoSpaceLists to run before this type is first used.
    RuntimeHelpers.RunClassConstructor(typeof(BoldEcoSpaceLists).TypeHandle);
  }
}

}
