/*
 * Bridges IDE code and the model-layer objects. It finds the model for an object or a project,
 * creates new model-layer objects and hands them out as wrappers, and converts between wrappers
 * and the underlying IObjectProvider objects. Conversion to wrappers is cached in the static dic,
 * which is keyed by the underlying object and holds each wrapper weakly, so repeated conversions
 * of one object return the same wrapper while it is still referenced. The Impl classes and
 * Multilink call the static Convert methods for every reference and list access, so each crossing
 * between the two sides passes through here.
 */
using System;
using System.Collections.Generic;

using Eco.Ide;
using Eco.Ide.Bds;

using Eco.ModelLayer;

using Eco.ObjectRepresentation;
using Eco.UmlRt;
using Eco.Persistence.Configuration;


namespace Eco.ModelLayer.Integration
{
  public class ModelLayerSupport : IModelLayerSupport
  {
    /// <summary>
    /// Maps each underlying object to a weak reference to its wrapper; because it is static, every
    /// instance and every Convert call share one cache.
    /// </summary>
    public static Dictionary<IObjectProvider, WeakReference> dic = new Dictionary<IObjectProvider, WeakReference>();

    #region Model helper functions
    /// <summary>
    /// Reads the object's service provider, asks it for the Bds.IModel service, and wraps the
    /// result in a new ModelImpl on each call.
    /// </summary>
    public IModel GetModelForObject(ModelLayerObject obj)
    {
      ModelLayerObjectImpl impl = obj as ModelLayerObjectImpl;
      Bds.IModel model = impl.MLObject.AsIObject().ServiceProvider.GetEcoService(typeof(Bds.IModel)) as Bds.IModel;
      return new ModelImpl(model);
    }

    /// <summary>
    /// Returns null when no model service is registered with the IDE or when the service finds no
    /// model for the project; the service is given the project wrapped in an IdeProjectImpl.
    /// </summary>
    public IModel GetModelForProj(Elrevia.Studio.ToolsAPI.IOTAProject proj)
    {
      Bds.IModel model = null;
      Bds.IModelService modelService = EcoIdeIntegration.GetService(typeof(Bds.IModelService)) as Bds.IModelService;
      if (modelService != null)
      {
        IdeProjectImpl dummyProj = new IdeProjectImpl(proj);
        model = modelService.GetModelForProject(dummyProj);
      }
      if (model != null)
        return new ModelImpl(model);
      else
        return null;
    }
    #endregion

    #region Misc. helper functions
    public System.Collections.Specialized.StringCollection CommaTextToStringCollection(string commaText)
    {
      return Eco.Support.CommaTextSupport.CommaTextToStringCollection(commaText);
    }

    public string StringCollectionToCommaText(System.Collections.Specialized.StringCollection collection)
    {
      return Eco.Support.CommaTextSupport.StringCollectionToCommaText(collection);
    }

    /// <summary>
    /// Builds a new list on each call, holding the names of the mappers in
    /// DatabaseEngineInitializer.AttributeMapperList in that list's order.
    /// </summary>
    public IEnumerable<string> GetAllAttributeMappers()
    {
      List<string> lst = new List<string>();

      foreach (MapperDefinition mapper in Eco.Persistence.Configuration.DatabaseEngineInitializer.AttributeMapperList)
        lst.Add(mapper.Name);

      return lst;
    }
    #endregion

    #region ModelLayerObject operations


    /// <summary>
    /// Turns the wrapper back into its model-layer object and returns that object's service
    /// provider, so each Create method builds the new object with the parent's service provider.
    /// </summary>
    private IEcoServiceProvider GetSP(ModelLayerObject obj)
    {
      IObjectProvider mlObj = Convert(obj);
      IEcoServiceProvider sp = mlObj.AsIObject().ServiceProvider;

      return sp;
    }

    /// <summary>
    /// The package is built on the space of the parent's model, which is expected to be a
    /// ModelImpl.
    /// </summary>
    public Package CreatePackage(IModel parent)
    {
      IEcoServiceProvider sp = (parent as ModelImpl).Model.Space;
      
      return Convert(new ModelLayer.Package(sp)) as Package;
    }

    /// <summary>
    /// Each Create method below follows one pattern: the parent is used only to obtain its service
    /// provider, the new model-layer object is constructed with it, and Convert returns its
    /// wrapper. The new object is not linked to the parent here.
    /// </summary>
    public ModelElement CreateModelElement(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.ModelElement(GetSP(parent))) as ModelElement;
    }

    public Feature CreatFeature(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Feature(GetSP(parent))) as Feature;
    }

    public Classifier CreateClassifier(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Classifier(GetSP(parent))) as Classifier;
    }

    public Class CreateClass(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Class(GetSP(parent))) as Class;
    }

    public BehavioralFeature CreateBehavioralFeature(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.BehavioralFeature(GetSP(parent))) as BehavioralFeature;
    }

    public Constructor CreateConstructor(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Constructor(GetSP(parent))) as Constructor;
    }

    public Attribute CreateAttribute(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Attribute(GetSP(parent))) as Attribute;
    }

    public AssociationEnd CreateAssociationEnd(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.AssociationEnd(GetSP(parent))) as AssociationEnd;
    }

    public Transition CreateTransition(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Transition(GetSP(parent))) as Transition;
    }

    public Vertex CreateVertex(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Vertex(GetSP(parent))) as Vertex;
    }

    public State CreateState(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.State(GetSP(parent))) as State;      
    }

    public FinalState CreateFinalState(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.FinalState(GetSP(parent))) as FinalState;      
    }

    public PseudoState CreatePseudoState(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.PseudoState(GetSP(parent))) as PseudoState;      
    }

    public StateMachine CreateStateMachine(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.StateMachine(GetSP(parent))) as StateMachine;      
    }

    public Association CreateAssociation(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Association(GetSP(parent))) as Association;
    }

    public Region CreateRegion(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Region(GetSP(parent))) as Region;
    }

    public Method CreateMethod(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Method(GetSP(parent))) as Method;
    }

    public Datatype CreateDatatype(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Datatype(GetSP(parent))) as Datatype;
    }

    public TaggedValue CreateTaggedValue(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.TaggedValue(GetSP(parent))) as TaggedValue;
    }

    public Parameter CreateParameter(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Parameter(GetSP(parent))) as Parameter;
    }

    public Constraint CreateConstraint(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Constraint(GetSP(parent))) as Constraint;
    }

    public Trigger CreateTrigger(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Trigger(GetSP(parent))) as Trigger;
    }

    public Activity CreateActivity(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.Activity(GetSP(parent))) as Activity;
    }


    public MethodTrigger CreateMethodTrigger(ModelLayerObject parent)
    {
      return Convert(new ModelLayer.MethodTrigger(GetSP(parent))) as MethodTrigger;
    }

    #endregion

    #region Conversion

    /// <summary>
    /// Converts each element's object to its wrapper in list order. An empty list gives an empty
    /// result, and an element whose object is not an IObjectProvider becomes null.
    /// </summary>
    public static IList<ModelLayerObject> Convert(IObjectList list)
    {
      IList<ModelLayerObject> result = new List<ModelLayerObject>();
      foreach (IObject element in list)
        result.Add(Convert(element.AsObject as IObjectProvider));
      return result;
    }

    /// <summary>
    /// Returns null for null. Otherwise a cached wrapper is reused if its weak reference still
    /// holds it; if that wrapper has been collected, a new one is built and replaces the cache
    /// entry.
    /// </summary>
    public static ModelLayerObject Convert(IObjectProvider obj)
    {
      if (obj == null)
        return null;

      ModelLayerObject result = null;
      if (dic.ContainsKey(obj))
      {
        WeakReference reference = dic[obj];
        result = reference.Target as ModelLayerObject;
        if (reference.IsAlive && result != null)
          return result;
      }

      // The wrapper type is chosen by the exact UML class name, not by the .NET type, so an object
      // whose class is Class gets a ClassImpl rather than a ClassifierImpl. Any name not listed
      // throws ArgumentException before anything is cached.
      switch (obj.AsIObject().UmlClass.Name)
      {
        case "Package":
          result = new PackageImpl(obj as ModelLayer.Package);
          break;
        case "ModelElement":
          result = new ModelElementImpl(obj as ModelLayer.ModelElement);
          break;
        case "Feature":
          result = new FeatureImpl(obj as ModelLayer.Feature);
          break;
        case "Classifier":
          result = new ClassifierImpl(obj as ModelLayer.Classifier);
          break;
        case "Class":
          result = new ClassImpl(obj as ModelLayer.Class);
          break;
        case "BehavioralFeature":
          result = new BehavioralFeatureImpl(obj as ModelLayer.BehavioralFeature);
          break;
        case "Constructor":
          result = new ConstructorImpl(obj as ModelLayer.Constructor);
          break;
        case "Attribute":
          result = new AttributeImpl(obj as ModelLayer.Attribute);
          break;
        case "AssociationEnd":
          result = new AssociationEndImpl(obj as ModelLayer.AssociationEnd);
          break;
        case "Transition":
          result = new TransitionImpl(obj as ModelLayer.Transition);
          break;
        case "Vertex":
          result = new VertexImpl(obj as ModelLayer.Vertex);
          break;
        case "State":
          result = new StateImpl(obj as ModelLayer.State);
          break;
        case "FinalState":
          result = new FinalStateImpl(obj as ModelLayer.FinalState);
          break;
        case "PseudoState":
          result = new PseudoStateImpl(obj as ModelLayer.PseudoState);
          break;
        case "StateMachine":
          result = new StateMachineImpl(obj as ModelLayer.StateMachine);
          break;
        case "Association":
          result = new AssociationImpl(obj as ModelLayer.Association);
          break;
        case "Region":
          result = new RegionImpl(obj as ModelLayer.Region);
          break;
        case "Method":
          result = new MethodImpl(obj as ModelLayer.Method);
          break;
        case "Datatype":
          result = new DatatypeImpl(obj as ModelLayer.Datatype);
          break;
        case "TaggedValue":
          result = new TaggedValueImpl(obj as ModelLayer.TaggedValue);
          break;
        case "Parameter":
          result = new ParameterImpl(obj as ModelLayer.Parameter);
          break;
        case "Constraint":
          result = new ConstraintImpl(obj as ModelLayer.Constraint);
          break;
        case "Trigger":
          result = new TriggerImpl(obj as ModelLayer.Trigger);
          break;
        case "Activity":
          result = new ActivityImpl(obj as ModelLayer.Activity);
          break;
        case "MethodTrigger":
          result = new MethodTriggerImpl(obj as ModelLayer.MethodTrigger);
          break;
        default:
          throw new ArgumentException();
      }

      // Every case assigns a new wrapper, so this line stores it for the next lookup of the same
      // object; the weak reference lets the wrapper be collected once no caller holds it.
      if (result != null)
        dic[obj] = new WeakReference(result);
      return result;
    }

    /// <summary>
    /// Reverses the conversion above by returning the object the wrapper holds, and null for null;
    /// it expects a ModelLayerObjectImpl.
    /// </summary>
    public static IObjectProvider Convert(ModelLayerObject obj)
    {
      if (obj == null)
        return null;
      return (obj as ModelLayerObjectImpl).MLObject;
    }

    #endregion
  }
}
