/*
 * Gathers identifier strings as public constants so that every caller shares one spelling. Most
 * values equal the constant's own name; only AsIObjectImpl, System_Object, MemberByIndex and
 * association_ differ. Because they are public const, the values are copied into any assembly that
 * uses them, and that assembly must be rebuilt when a value changes.
 */
using System;

namespace Eco.ModelLayer.Bds
{
  public class CodeGeneratorConsts
  {
    public const string AggregationKind = "AggregationKind";
    public const string AsIObject = "AsIObject";
    /// <summary>
    /// Joins IObjectProvider and AsIObject with a dot, the form a C# explicit interface member name
    /// takes.
    /// </summary>
    public const string AsIObjectImpl = "IObjectProvider.AsIObject";
    public const string Association = "Association";
    public const string AssociationClass = "AssociationClass";
    public const string AssociationEnd = "AssociationEnd";
    public const string CreateContent = "CreateContent";
    public const string LoopbackValid = "LoopbackValid";
    public const string CreateContentFailed = "CreateContentFailed";
    public const string Deinitialize = "Deinitialize";
    public const string GetEcoService = "GetEcoService";
    public const string IEcoServiceProvider = "IEcoServiceProvider";
    public const string IInternalObjectContentFactory  = "IInternalObjectContentFactory";
    public const string IList = "IList";
    public const string ILoopBack = "ILoopBack";
    public const string IObjectProvider = "IObjectProvider";
    public const string Id = "Id";
    public const string Index = "Index";
    public const string Initialize = "Initialize";
    public const string ListAdapter = "ListAdapter";
    public const string ObjectListAdapter = "ObjectListAdapter";
    public const string PreserveOrder = "PreserveOrder";
    public const string KeepInRegion = "KeepInRegion";
    /// <summary>
    /// The value is the dotted type name, which a C# identifier cannot hold.
    /// </summary>
    public const string System_Object = "System.Object";
    public const string IContent = "IContent";
    public const string UmlElement = "UmlElement";
    public const string EcoCodeGenVersion = "EcoCodeGenVersion";
    public const string content = "content";
    public const string Eco_LoopbackIndices = "Eco_LoopbackIndices";
    public const string Eco_FirstMember = "Eco_FirstMember";
    public const string Eco_MemberCount = "Eco_MemberCount";
    public const string InnerLink = "InnerLink";
    public const string LinkRole = "LinkRole";
    public const string UmlMetaAttribute = "UmlMetaAttribute";
    /// <summary>
    /// The value carries a leading underscore, so prefixing it with get_ yields get__MemberByIndex,
    /// not the value of get_MemberByIndex below.
    /// </summary>
    public const string MemberByIndex = "_MemberByIndex";
    public const string eco_Content = "eco_Content";
    public const string aggregation = "aggregation";
    /// <summary>
    /// The value lacks the trailing underscore and differs only in case from the value of
    /// Association.
    /// </summary>
    public const string association_ = "association";
    public const string constraint = "constraint";
    public const string factory = "factory";
    /// <summary>
    /// The get_ and set_ prefixes are how the C# compiler names a property's accessor methods, here
    /// for a property named MemberByIndex.
    /// </summary>
    public const string get_MemberByIndex = "get_MemberByIndex";
    public const string multiplicity = "multiplicity";
    public const string ownedElement = "ownedElement";
    public const string serviceProvider = "serviceProvider";
    public const string set_MemberByIndex = "set_MemberByIndex";
    public const string StateMachine = "StateMachine";
    public const string Name = "Name";
    public const string Value = "Value";
    public const string initialValue = "initialValue";
    public const string isQuery = "isQuery";
    public const string EcoSpace = "EcoSpace";
    public const string EcoSpacePackage = "EcoSpacePackage";
}
}
