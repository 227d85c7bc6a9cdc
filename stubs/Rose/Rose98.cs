// Stands in for the modeling tool's COM automation type library (Rose98): the called interfaces, and the application as a plain stand-in that opens the models saved in this process (Rose98.Model.cs).
using System.Collections.Generic;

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

	/// <summary>
	/// The application: one for the process, as the tool runs once. It starts with an empty model and
	/// opens a model that was saved under the file name (RoseModel.SaveAs); OpenModel gives null for
	/// any other name, as the tool does for a file it cannot read.
	/// </summary>
	public class RoseApplicationClass : IRoseApplication
	{
		private static readonly Dictionary<string, IRoseModel> files = new Dictionary<string, IRoseModel>(System.StringComparer.OrdinalIgnoreCase);
		private static IRoseModel currentModel = new RoseModel();
		private static bool visible;

		internal static void Save(string fileName, IRoseModel model)
		{
			lock (files)
				files[fileName] = model;
		}

		public IRoseModel CurrentModel { get { return currentModel; } }
		public bool Visible { get { return visible; } set { visible = value; } }

		public IRoseModel OpenModel(string theModel)
		{
			IRoseModel model;
			lock (files)
				if (!files.TryGetValue(theModel, out model))
					return null;
			currentModel = model;
			return model;
		}
	}
}
