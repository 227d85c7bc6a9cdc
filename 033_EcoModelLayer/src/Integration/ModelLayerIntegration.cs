using System;
using System.Collections.Generic;

namespace Eco.ModelLayer.Integration
{
	/// <summary>
	/// The model layer as the host's other tools see it: ModelLayerIntegration.Support is set by the
	/// model service when it is installed (BDSInstaller), and hands out the model of a project and
	/// the wrappers of its elements (the *Impl classes, made by ModelLayerSupport).
	/// </summary>
	public sealed class ModelLayerIntegration
	{
		/// <summary>
		/// Static and shared by every caller in the process. It is null until the model service
		/// sets it, so callers must expect null.
		/// </summary>
		private static IModelLayerSupport support;

		/// <summary>
		/// No instances: the class only holds Support.
		/// </summary>
		private ModelLayerIntegration() { }

		/// <summary>The installed support; null until the model service is installed.</summary>
		public static IModelLayerSupport Support
		{
			get { return support; }
			// There is no check: setting it again replaces the support for every caller, and null
			// may be set.
			set { support = value; }
		}
	}

	/// <summary>The model of a project as the integration sees it.</summary>
	public interface IModel
	{
		/// <summary>The packages of the model.</summary>
		IList<Package> Packages { get; }
	}

	/// <summary>The entry of the integration: the model of a project or element, and classes made in it.</summary>
	public interface IModelLayerSupport
	{
		/// <summary>
		/// Inside this namespace, Class, Package, ModelLayerObject and the other names mean the
		/// interfaces below, not the Eco.ModelLayer classes of the same name.
		/// </summary>
		IModel GetModelForObject(ModelLayerObject obj);
		IModel GetModelForProj(Elrevia.Studio.ToolsAPI.IOTAProject proj);
		Class CreateClass(ModelLayerObject parent);
	}

	// The model-layer metaclasses as the integration sees them (implemented by the *Impl wrappers).

	public interface Activity : ModelLayerObject
	{
		string Body { get; set; }
		/// <summary>
		/// EntryOf and ExitOf are the other ends of State.Entry and State.Exit, so an activity is
		/// expected to fill at most one of them.
		/// </summary>
		State EntryOf { get; set; }
		State ExitOf { get; set; }
		Transition Transition { get; set; }
	}

	public interface AssociationEnd : ModelElement
	{
		Eco.UmlRt.AggregationKind Aggregation { get; set; }
		Association Association { get; set; }
		string EffectiveName { get; }
		bool HasUserCode { get; set; }
		string id { get; set; }
		bool IsNavigable { get; set; }
		string Multiplicity { get; set; }
		Eco.UmlRt.OrderingKind Ordering { get; set; }
		/// <summary>
		/// Read-only: the opposite end comes from the association, not from a stored member.
		/// </summary>
		AssociationEnd OtherEnd { get; }
		Class Participant { get; set; }
		VisibilityKind Visibility { get; set; }
	}

	public interface Association : ModelElement
	{
		IList<AssociationEnd> AssociationEnd { get; }
		Class Class { get; set; }
		string EffectiveName { get; }
		string id { get; set; }
	}

	public interface Attribute : StructuralFeature
	{
		string AttributeType { get; set; }
		bool HasUserCode { get; set; }
		string InitialValue { get; set; }
	}

	public interface BehavioralFeature : Feature
	{
		bool IsAbstract { get; set; }
		bool IsConstructor { get; set; }
		bool IsOverride { get; set; }
		bool IsSealed { get; set; }
		bool IsStatic { get; set; }
		bool IsVirtual { get; set; }
		IList<Parameter> Parameter { get; }
		IList<MethodTrigger> Trigger { get; }
	}

	public interface Class : Classifier
	{
		Association Association { get; set; }
		IList<AssociationEnd> AssociationEnd { get; }
		IList<Constraint> Constraint { get; }
		string id { get; set; }
		string Interfaces { get; set; }
		bool IsSealed { get; set; }
		IList<StateMachine> StateMachine { get; }
	}

	public interface Classifier : ModelElement
	{
		IList<Feature> Feature { get; }
		bool IsAbstract { get; set; }
		IList<Classifier> Subclasses { get; }
		Classifier Superclass { get; set; }
		IList<Parameter> TypedParameter { get; }
	}

	public interface Constraint : ModelElement
	{
		string Body { get; set; }
		string BodyText { get; }
		Class ConstrainedElement { get; set; }
	}

	public interface Constructor : BehavioralFeature
	{
	}

	public interface Datatype : Classifier
	{
		IList<StructuralFeature> TypedFeature { get; }
	}

	public interface Feature : ModelElement
	{
		string id { get; set; }
		Classifier Owner { get; set; }
		VisibilityKind Visibility { get; set; }
	}

	public interface FinalState : State
	{
	}

	public interface Method : BehavioralFeature
	{
		string Body { get; set; }
		bool IsQuery { get; set; }
		string Postcondition { get; set; }
		string Precondition { get; set; }
		/// <summary>
		/// The other end of this link is Parameter.ReturnOfBehavioralFeature.
		/// </summary>
		Parameter ReturnParameter { get; set; }
	}

	public interface MethodTrigger : Trigger
	{
		BehavioralFeature Method { get; set; }
	}

	public interface ModelElement : ModelLayerObject
	{
		string Name { get; set; }
		Package Package_ { get; set; }
		string RuntimeName { get; }
		string Stereotype { get; set; }
		IList<TaggedValue> TaggedValue { get; }
		string GetTaggedValue(string tag);
		void SetTaggedValue(string tag, string value);
		/// <summary>
		/// As Region shows, the owner may be null when no owning end is set.
		/// </summary>
		ModelElement GetOwner();
	}

	public interface ModelLayerObject
	{
		string UmlClassName { get; }
		bool IsDeleted { get; }
		void Delete();
	}

	public interface Package : ModelElement
	{
		string id { get; set; }
		IList<ModelElement> OwnedElement { get; }
		string PluralSuffix { get; set; }
	}

	public interface Parameter : ModelElement
	{
		void SetParameterType(string name);
		BehavioralFeature BehavioralFeature { get; set; }
		ParameterDirectionKind Kind { get; set; }
		Method ReturnOfBehavioralFeature { get; set; }
		Classifier Type { get; set; }
	}

	public interface PseudoState : Vertex
	{
	}

	public interface Region : ModelElement
	{
		State State { get; set; }
		StateMachine StateMachine { get; set; }
		IList<Transition> Transition { get; }
		IList<Vertex> Vertex { get; }
	}

	public interface State : Vertex
	{
		Activity Entry { get; set; }
		Activity Exit { get; set; }
		IList<Region> Region { get; }
	}

	public interface StateMachine : ModelElement
	{
		Class Owner { get; set; }
		IList<Region> Region { get; }
	}

	public interface StructuralFeature : Feature
	{
		string Multiplicity { get; set; }
		Datatype Type { get; set; }
	}

	public interface TaggedValue : ModelLayerObject
	{
		ModelElement ModelElement { get; set; }
		string Tag { get; set; }
		string Value { get; set; }
	}

	public interface Transition : ModelLayerObject
	{
		Activity Effect { get; set; }
		/// <summary>
		/// A string in this view, where the model-layer Transition holds an Expression whose body
		/// is the stored text.
		/// </summary>
		string Guard { get; set; }
		string GuardBody { get; }
		string id { get; set; }
		Region Region { get; set; }
		Vertex Source { get; set; }
		Vertex Target { get; set; }
		Trigger Trigger { get; set; }
	}

	public interface Trigger : ModelLayerObject
	{
		Transition Transition { get; set; }
	}

	public interface Vertex : ModelElement
	{
		/// <summary>
		/// The other end of Region.Vertex.
		/// </summary>
		Region Container { get; set; }
		string id { get; set; }
		IList<Transition> Incoming { get; }
		IList<Transition> Outgoing { get; }
	}
}
