// Stands in for the modeling tool's COM automation type library (Rose98): declarations of the called members; the application itself cannot be started here.
using System.Runtime.InteropServices;

namespace Rose98
{
	public interface IRoseObject { }

	public interface IRoseElement : IRoseObject
	{
		string Name { get; set; }
		string GetUniqueID();
	}

	public interface IRoseItem : IRoseElement
	{
		string Stereotype { get; set; }
		string Documentation { get; set; }
		string GetPropertyValue(string theToolName, string thePropName);
		bool IsOverriddenProperty(string theToolName, string thePropName);
		IRosePropertyCollection GetToolProperties(string theToolName);
	}

	/// <summary>An enumerated value of the tool (a visibility, a containment, a state kind): its name and its number.</summary>
	public interface IRoseRichType : IRoseObject
	{
		string Name { get; set; }
		short Value { get; set; }
	}

	public interface IRoseProperty : IRoseObject
	{
		string Name { get; set; }
		string Value { get; set; }
	}

	public interface IRoseModel : IRoseItem
	{
		IRoseCategory RootCategory { get; }
		IRoseCategoryCollection GetAllCategories();
	}

	public interface IRoseCategory : IRoseItem
	{
		IRoseCategoryCollection Categories { get; }
		IRoseClassCollection Classes { get; }
		IRoseAssociationCollection Associations { get; }
		/// <summary>Whether the package is kept in a unit file of its own.</summary>
		bool IsControlled();
		/// <summary>Whether a package kept in its own unit file has been loaded.</summary>
		bool IsLoaded();
	}

	public interface IRoseClass : IRoseItem
	{
		bool Abstract { get; set; }
		bool Persistence { get; set; }
		IRoseAttributeCollection Attributes { get; }
		IRoseOperationCollection Operations { get; }
		IRoseStateMachine StateMachine { get; }
		IRoseClassCollection GetSuperclasses();
	}

	public interface IRoseAttribute : IRoseItem
	{
		bool Derived { get; set; }
		IRoseRichType ExportControl { get; }
		string InitValue { get; set; }
		string Type { get; set; }
	}

	public interface IRoseOperation : IRoseItem
	{
		IRoseRichType ExportControl { get; }
		IRoseParameterCollection Parameters { get; }
		string ReturnType { get; set; }
	}

	public interface IRoseParameter : IRoseItem
	{
		string Type { get; set; }
	}

	public interface IRoseRole : IRoseItem
	{
		bool Aggregate { get; set; }
		string Cardinality { get; set; }
		IRoseClass Class { get; }
		IRoseRichType Containment { get; }
		IRoseRichType ExportControl { get; }
		IRoseAttributeCollection Keys { get; }
		bool Navigable { get; set; }
		object UseCase { get; }
	}

	public interface IRoseAssociation : IRoseItem
	{
		bool Derived { get; set; }
		IRoseClass LinkClass { get; }
		IRoseRole Role1 { get; }
		IRoseRole Role2 { get; }
	}

	public interface IRoseStateMachine : IRoseItem
	{
		IRoseStateCollection States { get; }
		IRoseTransitionCollection GetAllTransitions();
	}

	public interface IRoseState : IRoseItem
	{
		IRoseRichType StateKind { get; }
		IRoseStateCollection SubStates { get; }
		IRoseTransitionCollection Transitions { get; }
		IRoseActionCollection GetEntryActions();
		IRoseActionCollection GetExitActions();
	}

	public interface IRoseTransition : IRoseItem
	{
		IRoseState GetSourceState();
		IRoseState GetTargetState();
		IRoseAction GetTriggerAction();
	}

	public interface IRoseAction : IRoseItem { }

	/// <summary>The tool's collections count from 1.</summary>
	public interface IRoseCategoryCollection { short Count { get; } IRoseCategory GetAt(short index); }
	public interface IRoseClassCollection { short Count { get; } IRoseClass GetAt(short index); }
	public interface IRoseAssociationCollection { short Count { get; } IRoseAssociation GetAt(short index); }
	public interface IRoseAttributeCollection { short Count { get; } IRoseAttribute GetAt(short index); }
	public interface IRoseOperationCollection { short Count { get; } IRoseOperation GetAt(short index); }
	public interface IRoseParameterCollection { short Count { get; } IRoseParameter GetAt(short index); }
	public interface IRoseStateCollection { short Count { get; } IRoseState GetAt(short index); }
	public interface IRoseTransitionCollection { short Count { get; } IRoseTransition GetAt(short index); }
	public interface IRoseActionCollection { short Count { get; } IRoseAction GetAt(short index); }
	public interface IRosePropertyCollection { short Count { get; } IRoseProperty GetAt(short index); }

	public interface IRoseApplication
	{
		IRoseModel CurrentModel { get; }
		bool Visible { get; set; }
		IRoseModel OpenModel(string theModel);
	}

	/// <summary>The application's COM class: creating it starts the tool, which is not installed here (the COM class is not registered).</summary>
	public class RoseApplicationClass : IRoseApplication
	{
		public RoseApplicationClass()
		{
			throw new COMException("The modeling tool's automation server is not registered on this machine.", unchecked((int)0x80040154));
		}

		public IRoseModel CurrentModel { get { return null; } }
		public bool Visible { get { return false; } set { } }
		public IRoseModel OpenModel(string theModel) { return null; }
	}
}
