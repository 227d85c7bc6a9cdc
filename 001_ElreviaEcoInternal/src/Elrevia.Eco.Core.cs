/*
 * Implements OCL collection, conversion, string and type-reflection operations, one class per
 * operation, each deriving from TBoldOclSymbol. Each class's Init registers the operation name,
 * the argument types, a result-type deduction method and a fixed result type (or null) through
 * InternalInit. Evaluate reads operands from Params.Nodes and writes into Params.Result. It either
 * sets an owned new element, sets a null reference, or mutates the list already in the result. The
 * classes share no state beyond the Help object passed to their constructors. Some operations,
 * such as select, reject, collect and the ordering ones, add at most one entry to an existing
 * result list per call instead of building the result in one pass.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Math;
using Elrevia.Delphi.SysUtils;
using Eco.ObjectRepresentation;

namespace Eco.Internal
{
    internal class IncludingSymbol : TBoldOclSymbol // including
    {
        /// <summary>
        /// Registers "including" as a list operand plus one object; tbodLCC lets the result type be
        /// deduced rather than fixed, so the result-type slot is null.
        /// </summary>
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.ObjectType;
InternalInit("including", argTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 146, false);
}
}

        /// <summary>
        /// Builds a fresh list instead of cloning the source, so the source list is never altered.
        /// Example: [a, b] including c gives [a, b, c]. A null source list gives just [c]. A null
        /// element gives a plain copy of the list.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	IElementCollection list;
	IElementCollection resultList;
	list = XList(Params.Nodes[0]);
	resultList = ((IElementCollection)(Help.CreateNewVariable(Params.Result.OCLType)));
	// The result takes ownership of the new list before it is filled; later Adds go straight into
	// the owned element.
	Params.Result.SetOwnedElement(resultList);
	if (list != null)
	{
	  for (I = 0; I < list.Count; I++)
	  {
	    resultList.Add(list[I]);
	  }
	}
	if (Params.Nodes[1].Element != null)
	{
	  resultList.Add(Params.Nodes[1].Element);
	}
}

        /// <summary>
        /// Forces the static constructor of BoldOclSymbolImplementations to run before this class
        /// is first used, so that type's static setup has finished by then; every symbol class here
        /// repeats this.
        /// </summary>
        static IncludingSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public IncludingSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class ExcludingSymbol : TBoldOclSymbol // excluding
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.ObjectType;
InternalInit("excluding", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 147, false);
}
}

        /// <summary>
        /// The result gets the source list, or a copy of it, from TransferOrClone, and the item is
        /// then removed from the result. A null result list or an item not in the list leaves the
        /// result unchanged.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	IElementCollection resultList;
	Help.TransferOrClone(Params.Nodes[0], Params.Result);
	resultList = XList(Params.Result);
	 // The Contains check means Remove is called only for an item that is present, and it is
	 // called once per evaluation.
	 if ((resultList != null) && resultList.Contains(Params.Nodes[1].Element))
	{
	  resultList.Remove(Params.Nodes[1].Element);
	}
}

        static ExcludingSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public ExcludingSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class SymmetricDifferenceSymbol : TBoldOclSymbol // symmetricDifference
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.ListType;
InternalInit("symmetricDifference", argTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 148, false);
}
}

        /// <summary>
        /// Keeps items of each list that are absent from the other, first-list items first.
        /// Example: [a, b, c] and [b, d] give [a, c, d]. A value repeated in one list and missing
        /// from the other is kept as often as it occurs.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	IElementCollection resultList;
	IElementCollection List1;
	IElementCollection List2;
	List1 = XList(Params.Nodes[0]);
	List2 = XList(Params.Nodes[1]);
	if (List1 == null)
	{
	  // List1 is null here, so the second operand is passed through as it is.
	  Help.TransferOrClone(Params.Nodes[1], Params.Result);
	}
	else
	if (List2 == null)
	{
	  // List2 is null here, so the first operand is passed through as it is.
	  Help.TransferOrClone(Params.Nodes[0], Params.Result);
	}
	else
	{
	  // The new list is filled fully before SetOwnedElement, unlike including, which attaches
	  // first and fills afterwards.
	  resultList = ((IElementCollection)(Help.CreateNewVariable(Params.Result.OCLType)));
	  for (I = 0; I < List1.Count; I++)
	  {
	    if (!List2.Contains(List1[I]))
	    {
	      resultList.Add(List1[I]);
	    }
	  }
	  for (I = 0; I < List2.Count; I++)
	  {
	    if (!List1.Contains(List2[I]))
	    {
	      resultList.Add(List2[I]);
	    }
	  }
	  Params.Result.SetOwnedElement(resultList);
	}
}

        static SymmetricDifferenceSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public SymmetricDifferenceSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class SelectSymbol : TBoldOclSymbol // select
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.BooleanType;
InternalInit("select", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 149, false);
}
}

        /// <summary>
        /// Here Nodes[0] is the boolean condition and Nodes[1] is the element, the reverse of the
        /// argument order given in Init. Each call appends at most one element to the list already
        /// in the result.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	IElementCollection list;
	list = XList(Params.Result);
	// With no list in the result, the call does nothing, whatever the condition says.
	if (list != null)
	{
	  if (XBoolean(Params.Nodes[0]))
	  {
	    list.Add(Params.Nodes[1].Element);
	  }
	}
}

        static SelectSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public SelectSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class RejectSymbol : TBoldOclSymbol // reject
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.BooleanType;
InternalInit("reject", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 150, false);
}
}

        /// <summary>
        /// Mirror of select: the element in Nodes[1] is appended only when the condition in
        /// Nodes[0] is false, and at most one element is added per call.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	IElementCollection list;
	list = XList(Params.Result);
	if (list != null)
	{
	  if (!(XBoolean(Params.Nodes[0])))
	  {
	    list.Add(Params.Nodes[1].Element);
	  }
	}
}

        static RejectSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public RejectSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class CollectSymbol : TBoldOclSymbol // collect
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = null;
InternalInit("collect", argTypes, TBoldOclDeduceMethod.tbodListofArg2, null, true, 151, false);
}
}

        /// <summary>
        /// Appends to the list already in the result, flattening a list value. Example: Nodes[0]
        /// holding [x, y] adds x and y; a single value z adds just z. A null result list makes the
        /// call a no-op.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	IElementCollection resultList;
	IElementCollection sourceList;
	resultList = XList(Params.Result);
	if (resultList != null)
	{
	  sourceList = XList(Params.Nodes[0]);
	  if (sourceList != null)
	  {
	    for (I = 0; I < sourceList.Count; I++)
	    {
	      resultList.Add(sourceList[I]);
	    }
	  }
	  else
	  {
	    // A non-list operand is added as its element, which may be null.
	    resultList.Add(Params.Nodes[0].Element);
	  }
	}
}

        static CollectSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public CollectSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AsSequenceSymbol : CollectionConversionSymbol // asSequence
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.ListType;
// Only name, argument type and deduction method (tbodArg1AsSequence) differ from the other
// conversions; evaluation comes from CollectionConversionSymbol.
InternalInit("asSequence", argTypes, TBoldOclDeduceMethod.tbodArg1AsSequence, null, true, 152, false);
}
}

        static AsSequenceSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AsSequenceSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal abstract class CollectionConversionSymbol : TBoldOclSymbol
    {
        /// <summary>
        /// Creates an empty collection of the deduced result type and copies the source into it
        /// with Assign. The target's Assign therefore decides how the items become a sequence, bag
        /// or set. A null source gives an empty collection, not a null result.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Params.Result.SetOwnedElement(Help.CreateNewVariable(Params.Result.OCLType));
	if (Params.Nodes[0].Element != null)
	{
	  Params.Result.Element.Assign(Params.Nodes[0].Element);
	}
}

        static CollectionConversionSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public CollectionConversionSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AsBagSymbol : CollectionConversionSymbol // asBag
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.ListType;
// Same as asSequence except that the result type is deduced by tbodArg1AsBag.
InternalInit("asBag", argTypes, TBoldOclDeduceMethod.tbodArg1AsBag, null, true, 153, false);
}
}

        static AsBagSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AsBagSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AsSetSymbol : CollectionConversionSymbol // asSet
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.ListType;
// Same as asSequence except that the result type is deduced by tbodArg1AsSet.
InternalInit("asSet", argTypes, TBoldOclDeduceMethod.tbodArg1AsSet, null, true, 154, false);
}
}

        static AsSetSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AsSetSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AppendSymbol : TBoldOclSymbol // append
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.ObjectType;
InternalInit("append", argTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 155, false);
}
}

        /// <summary>
        /// Unlike including, the element is added even when it is null, and the result is the
        /// transferred or cloned source rather than a freshly built list. Example: [a, b] append c
        /// gives [a, b, c].
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Help.TransferOrClone(Params.Nodes[0], Params.Result);
	// XList is called again for the Add rather than cached; both calls read the same
	// Params.Result.
	if (XList(Params.Result) != null)
	{
	  XList(Params.Result).Add(Params.Nodes[1].Element);
	}
}

        static AppendSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AppendSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class PrependSymbol : TBoldOclSymbol // prepend
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.ObjectType;
InternalInit("prepend", argTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 156, false);
}
}

        /// <summary>
        /// Same flow as append, but the element goes in at index 0. Example: [a, b] prepend c gives
        /// [c, a, b].
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Help.TransferOrClone(Params.Nodes[0], Params.Result);
	if (XList(Params.Result) != null)
	{
	  XList(Params.Result).Insert(0, Params.Nodes[1].Element);
	}
}

        static PrependSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public PrependSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class SubSequenceSymbol : TBoldOclSymbol // subSequence
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[3];
argTypes[0] = Help.ListType;
argTypes[1] = Help.IntegerType;
argTypes[2] = Help.IntegerType;
InternalInit("subSequence", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 157, false);
}
}

        /// <summary>
        /// Takes 1-based, inclusive bounds and converts them to 0-based before clamping. Example:
        /// with five items, subSequence(2, 4) gives First 1 and Last 3, which yields items two to
        /// four. subSequence(0, 9) is clamped to 0..4, the whole list.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	IElementCollection result;
	IElementCollection List;
	int First;
	int Last;
	// A non-list first operand is a runtime error carrying argument index 0 and the operation
	// name, not an empty result.
	if (XList(Params.Nodes[0]) == null)
	{
	  throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclError.boeArgrtIsNotList, new object[] { 0, "->subSequence" }, ErrorCode.None);
	}
	List = XList(Params.Nodes[0]);
	First = (XInteger(Params.Nodes[1]) - 1);
	Last = (XInteger(Params.Nodes[2]) - 1);
	result = ((IElementCollection)(Help.CreateNewVariable(Params.Result.OCLType)));
	// Clamping only the outer ends means a start beyond the list or an end below the start leaves
	// First > Last, so the loop adds nothing and the result is an empty list.
	if (First < 0)
	{
	  First = 0;
	}
	if (Last > (List.Count - 1))
	{
	  Last = (List.Count - 1);
	}
	for (I = First; I <= Last; I++)
	{
	  result.Add(List[I]);
	}
	Params.Result.SetOwnedElement(result);
}

        static SubSequenceSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public SubSequenceSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AtIndexSymbol : TBoldOclSymbol // at
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = Help.IntegerType;
InternalInit("at", argTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 158, false);
}
}

        /// <summary>
        /// The index is 1-based. Example: at(1) reads list[0]. The item is cloned with
        /// CloneValue(false) and the clone becomes the owned result.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int Pos;
	Eco.ObjectRepresentation.IElement Value = null;
	IElementCollection list;
	list = XList(Params.Nodes[0]);
	if (list == null)
	{
	  // A non-list operand gives a null reference rather than an error.
	  Params.Result.SetReferenceElement(null);
	}
	else
	{
	  Pos = (XInteger(Params.Nodes[1]) - 1);
          // Any exception from indexing or cloning, such as at(0) giving Pos -1, is caught and
          // leaves Value null, so the result owns a null element.
          try
          {
	    Value = list[Pos].CloneValue(false);
          }
          catch (Exception)
          {
          }
	  Params.Result.SetOwnedElement(Value);
	}
}

        static AtIndexSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AtIndexSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class FirstSymbol : TBoldOclSymbol // first
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.ListType;
InternalInit("first", argTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 159, false);
}
}

        /// <summary>
        /// An empty or missing list, or a null first item, gives a null reference. Otherwise the
        /// result owns a clone of list[0] made with CloneValue(false).
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Eco.ObjectRepresentation.IElement element;
	IElementCollection list;
	list = XList(Params.Nodes[0]);
	if ((list == null) || (list.Count == 0))
	{
	  Params.Result.SetReferenceElement(null);
	}
	else
	{
	  element = list[0];
	  if (element != null)
	  {
	    Params.Result.SetOwnedElement(element.CloneValue(false));
	  }
	  else
	  {
	    Params.Result.SetReferenceElement(null);
	  }
	}
}

        static FirstSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public FirstSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class LastSymbol : TBoldOclSymbol // last
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.ListType;
InternalInit("last", argTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 160, false);
}
}

        /// <summary>
        /// Same as first but reads list[Count - 1]. Example: with three items it clones list[2].
        /// The Count == 0 check keeps the index from becoming -1.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Eco.ObjectRepresentation.IElement element;
	IElementCollection list;
	list = XList(Params.Nodes[0]);
	if ((list == null) || (list.Count == 0))
	{
	  Params.Result.SetReferenceElement(null);
	}
	else
	{
	  element = list[(list.Count - 1)];
	  if (element != null)
	  {
	    Params.Result.SetOwnedElement(element.CloneValue(false));
	  }
	  else
	  {
	    Params.Result.SetReferenceElement(null);
	  }
	}
}

        static LastSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public LastSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class OrderBySymbol : OrderingSymbol // orderby
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = null;
// Registers "orderby" with a list operand and a second operand of unfixed type. The result type is
// copied from the list operand, and evaluation comes from OrderingSymbol.
InternalInit("orderby", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 161, false);
}
}

        static OrderBySymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public OrderBySymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal abstract class OrderingSymbol : TBoldOclSymbol
    {
        /// <summary>
        /// Each call adds one key, taken from Nodes[0], to the list already in the result. A null
        /// key is replaced by a new empty variable of the key's OCL type, so every call still adds
        /// exactly one entry.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Eco.ObjectRepresentation.IElement emptyKey;
	IElementCollection list;
	list = XList(Params.Result);
	if (list != null)
	{
	  if (Params.Nodes[0].Element != null)
	  {
	    list.Add(Params.Nodes[0].Element);
	  }
	  else
	  {
	    emptyKey = Help.CreateNewVariable(Params.Nodes[0].OCLType);
	    list.Add(emptyKey);
	  }
	}
}

        static OrderingSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public OrderingSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class OrderDescendingSymbol : OrderingSymbol // orderdescending
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ListType;
argTypes[1] = null;
// Registered like orderby, sharing OrderingSymbol.Evaluate; only the name and number differ here.
InternalInit("orderdescending", argTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 162, false);
}
}

        static OrderDescendingSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public OrderDescendingSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AsStringSymbol : TBoldOclSymbol // asString
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = null;
InternalInit("asString", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 163, false);
}
}

        /// <summary>
        /// Picks a string by kind of operand. A type node gives its classifier name. A missing
        /// element gives "" and an element with a null value gives "&lt;null&gt;". Otherwise the
        /// content type decides, and a content type not listed in the switch leaves result null for
        /// MakeNewString.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	string result = null;
	if (Params.Nodes[0].IsTypeNode)
	{
	  result = ((Eco.UmlRt.IModelElement)(Params.Nodes[0].ClassifierValue)).Name;
	}
	else
	{
	  object evaluated = null;
	  Eco.ObjectRepresentation.IElement O = Params.Nodes[0].Element;
	  if (O == null)
	  {
	    result = "";
	  }
	  else if (O.AsObject == null)
	  {
	    result = "<null>";
	  }
	  else
	  {
	    switch (O.ContentType)
	    {
	      case Eco.ObjectRepresentation.ContentType.Primitive:
	      {
	        result = O.AsObject.ToString();
	      }
	      break;
	      case Eco.ObjectRepresentation.ContentType.List:
	      {
	        // Lists and object lists show their UML type name and count. Example: a list of three
	        // gives "Name(3)".
	        result = ((Eco.UmlRt.IModelElement)(O.UmlType)).Name + "(" + ((System.Collections.ICollection)(O as Eco.ObjectRepresentation.IElementCollection)).Count.ToString() + ")";
	      }
	      break;
	      case Eco.ObjectRepresentation.ContentType.ObjectList:
	      {
	        result = ((Eco.UmlRt.IModelElement)(O.UmlType)).Name + "(" + ((Eco.ObjectRepresentation.IObjectContainer)(O as Eco.ObjectRepresentation.IObjectList)).Count.ToString() + ")";
	      }
	      break;
	      case Eco.ObjectRepresentation.ContentType.Tuple:
	      {
	        result = "No string representation for tuples yet";
	      }
	      break;
	      case Eco.ObjectRepresentation.ContentType.Object:
	      {
	        // An object uses its class's default string representation, which is itself an OCL
	        // expression evaluated against the object.
	        string defString = ((Eco.ObjectRepresentation.IObjectContainer)(Eco.ObjectRepresentation.IObject)(O)).UmlClass.EcoClass.DefaultStringRepresentation;
	        if (!string.IsNullOrEmpty(defString))
	        {
	          // The evaluation is subscribed through the caller's subscriber block, so changes to
	          // what the expression reads can notify the same subscribers as this asString call. A
	          // null value from it gives "".
	          evaluated = Help.OCLService.EvaluateAndSubscribe(O, defString, Params.SubscriberBlock.ValueChangeSubscriber, 
	            Params.SubscriberBlock.ResubscribeSubscriber).AsObject;
	          if (evaluated != null)
	          {
	            result = evaluated.ToString();
	          }
	          else
	          {
	            result = "";
	          }
	        }
	        else
	        {
	          // A class with no default representation shows only its UML type name.
	          result = ((Eco.UmlRt.IModelElement)(O.UmlType)).Name;
	        }
	      }
	      break;
	    }
	  }
	}
	Help.MakeNewString(Params.Result, 
	  result);
}

        static AsStringSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AsStringSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class TaggedValueSymbol : TBoldOclSymbol // taggedValue
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[2];
argTypes[0] = Help.ObjectType;
argTypes[1] = Help.StringType;
InternalInit("taggedValue", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 190, false);
}
}

        /// <summary>
        /// Returns the value of a named tag from the UML class of the object in Nodes[0], with the
        /// tag name from Nodes[1].
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	Eco.ObjectRepresentation.IObject obj;
	string Tag;
	string result;
	// A null first operand, or one whose content is not a single object, gives "" without reading
	// the tag operand.
	if ((Params.Nodes[0].Element != null) && (Params.Nodes[0].Element.ContentType == Eco.ObjectRepresentation.ContentType.Object))
	{
	  obj = (Eco.ObjectRepresentation.IObject)(Params.Nodes[0].Element);
	  Tag = XString(Params.Nodes[1]);
	  // The tag is looked up on the object's UML class, not on the object itself, so every
	  // instance of a class gives the same value. A tag the class lacks gives "".
	  Eco.UmlRt.ITaggedValue taggedValue = ((Eco.UmlRt.IModelElement)(((Eco.ObjectRepresentation.IObjectContainer)(obj)).UmlClass)).TaggedValues.GetItemByTag(Tag);
	  result = (taggedValue == null) ? "" : taggedValue.Value;
	}
	else
	{
	  result = "";
	}
	Help.MakeNewString(Params.Result, 
	  result);
}

        static TaggedValueSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public TaggedValueSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class TypeNameSymbol : TBoldOclSymbol // typename
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.TypeType;
InternalInit("typename", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 164, false);
}
}

        /// <summary>
        /// Returns the classifier name of a type operand. A null node or a node with no classifier
        /// value gives "" instead of failing.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	if ((Params.Nodes[0] != null) && (Params.Nodes[0].ClassifierValue != null))
	{
	  Help.MakeNewString(Params.Result, 
	    ((Eco.UmlRt.IModelElement)(Params.Nodes[0].ClassifierValue)).Name);
	}
	else
	{
	  Help.MakeNewString(Params.Result, 
	    "");
	}
}

        static TypeNameSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public TypeNameSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AttributesSymbol : TBoldOclSymbol // attributes
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.TypeType;
InternalInit("attributes", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringListType, true, 165, false);
}
}

        /// <summary>
        /// Lists the names of the class's structural features whose type is Attribute, in
        /// AllStructuralFeatures order, each as a new string variable.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	Eco.UmlRt.IClass cls;
	Eco.UmlRt.IFeature feature;
	Eco.ObjectRepresentation.IElement nameElement;
	// The result owns an empty list before the class check, so it already holds that list even
	// when the error below is thrown.
	Params.Result.SetOwnedElement(Help.CreateNewVariable(Params.Result.OCLType));
	 // ClassifierValue is dereferenced with no null check, unlike typename.
	 if (Params.Nodes[0].ClassifierValue.ClassifierType == Eco.UmlRt.ClassifierType.Class)
	{
	  cls = (Eco.UmlRt.IClass)(Params.Nodes[0].ClassifierValue);
	  for (I = 0; I < cls.EcoClass.AllStructuralFeatures.Count; I++)
	  {
	    feature = cls.EcoClass.AllStructuralFeatures[I];
	    if (feature.FeatureType == Eco.UmlRt.FeatureType.Attribute)
	    {
	      nameElement = Help.CreateNewVariable(Help.StringType);
	      nameElement.AsObject = TBoxedString.Box(((Eco.UmlRt.IModelElement)(feature)).Name);
	      ((IElementCollection)(Params.Result.Element)).Add(nameElement);
	    }
	  }
	}
	else
	{
	  // Any non-class classifier is a runtime error that carries argument index 0 and the
	  // classifier's name.
	  throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclError.borteNonClassAttribute, new object[] { 0, ((Eco.UmlRt.IModelElement)(Params.Nodes[0].ClassifierValue)).Name }, ErrorCode.None);
	}
}

        static AttributesSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AttributesSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class AssociationEndsSymbol : TBoldOclSymbol // associationEnds
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.TypeType;
InternalInit("associationEnds", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringListType, true, 166, false);
}
}

        /// <summary>
        /// Same as attributes, but keeps features whose type is AssociationEnd. A non-class
        /// classifier raises the same borteNonClassAttribute error.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int I;
	Eco.UmlRt.IClass cls;
	Eco.UmlRt.IFeature feature;
	Eco.ObjectRepresentation.IElement nameElement;
	Params.Result.SetOwnedElement(Help.CreateNewVariable(Params.Result.OCLType));
	 if (Params.Nodes[0].ClassifierValue.ClassifierType == Eco.UmlRt.ClassifierType.Class)
	{
	  cls = (Eco.UmlRt.IClass)(Params.Nodes[0].ClassifierValue);
	  for (I = 0; I < cls.EcoClass.AllStructuralFeatures.Count; I++)
	  {
	    feature = cls.EcoClass.AllStructuralFeatures[I];
	    if (feature.FeatureType == Eco.UmlRt.FeatureType.AssociationEnd)
	    {
	      nameElement = Help.CreateNewVariable(Help.StringType);
	      nameElement.AsObject = TBoxedString.Box(((Eco.UmlRt.IModelElement)(feature)).Name);
	      ((IElementCollection)(Params.Result.Element)).Add(nameElement);
	    }
	  }
	}
	else
	{
	  throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclError.borteNonClassAttribute, new object[] { 0, ((Eco.UmlRt.IModelElement)(Params.Nodes[0].ClassifierValue)).Name }, ErrorCode.None);
	}
}

        static AssociationEndsSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public AssociationEndsSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
    internal class SuperTypesSymbol : TBoldOclSymbol // superTypes
    {
        protected override void  Init()
{
{
TOclType[] argTypes = new TOclType[1];
argTypes[0] = Help.TypeType;
InternalInit("superTypes", argTypes, TBoldOclDeduceMethod.tbodNo, Help.StringListType, true, 168, false);
}
}

        /// <summary>
        /// Builds a list with one string constant per entry in the classifier's SuperTypes, in that
        /// order. A null classifier gives an empty list rather than an error.
        /// </summary>
        public override void  Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params)
{
	int S;
	IElementCollection result;
	Eco.UmlRt.IClassifier classifier;
	// The list is created with StringListType directly, not with the result's OCL type as the
	// other operations do.
	result = ((IElementCollection)(Help.CreateNewVariable(Help.StringListType)));
	Params.Result.SetOwnedElement(result);
	classifier = Params.Nodes[0].ClassifierValue;
        if (classifier != null)
        {
	  for (S = 0; S < classifier.SuperTypes.Count; S++)
	  {
	    result.Add(Help.CreateNewConstant(Help.StringType, TBoxedString.Box(((Eco.UmlRt.IModelElement)(classifier.SuperTypes[S])).Name)));
	  }
	}
}

        static SuperTypesSymbol()
{
  RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
}
public SuperTypesSymbol(TBoldOclSymbolHelp Help) : base(Help)
{
}
    }
}
