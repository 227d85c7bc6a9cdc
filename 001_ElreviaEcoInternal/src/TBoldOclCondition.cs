using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.Framework;
using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>
  /// A retrieve condition given as OCL: the objects of the class ClassId that the expression
  /// (OclExpr, made light-weight in RootNode) gives in the database. Env holds the values of the
  /// variables the expression uses from outside (self and the external variables); Context holds
  /// the ids of the root objects the expression starts from.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclCondition : Eco.Persistence.AbstractCondition {
    public string OclExpr;
    public TBoldOLWNode RootNode;
    public List<TBoldOLWVariableBinding> Env = new List<TBoldOLWVariableBinding>();
    public ObjectIdList Context = new ObjectIdList();

    public TBoldOclCondition(int ClassId) : base(ClassId) {
    }

    /// <summary>Adds the ids of the objects the root element holds (an object, a link or a list) to Context.</summary>
    public void AddToContext(IElement Root, ICache Cache, IObjectRepresentationProvider RepresentationProvider) {
      if ((Root == null) || (Cache == null) || (RepresentationProvider == null))
        return;
      IElementCollection list = Root as IElementCollection;
      if (list != null) {
        for (int i = 0; i < list.Count; i++)
          AddToContext(list[i], Cache, RepresentationProvider);
        return;
      }
      IObject obj = TBoldOclEvaluatorVisitor.ObjectOf(Root);
      if (obj == null)
        return;
      Locator locator = RepresentationProvider.LocatorForIObject(obj);
      if (locator == null)
        return;
      ObjectId id = Cache.GetIdByLocator(locator);
      if ((id != null) && !Context.Contains(id))
        Context.Add(id);
    }
  }
}
