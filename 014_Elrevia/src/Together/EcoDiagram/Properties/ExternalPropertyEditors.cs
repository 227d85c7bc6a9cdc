/*
 * Defines the drop-down editors for ECO tagged values. Each one is identified by the editor id
 * that a property names to select it, as the DeleteAction, DefaultRegionMode and SaveAction
 * children in AssociationEndTaggedValuesProperty do. Every constructor passes its id and true to
 * ComboBoxEditor, then gives SetValues a table whose rows pair a value with a label. The tables
 * differ only in their rows. All but MultiplicityEditor pass the calling assembly's resource
 * provider along with "$"-prefixed label keys; MultiplicityEditor passes no provider and uses
 * labels identical to its values.
 */
using Elrevia.Together.OpenAPI3.ModelExtension;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Preferences;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Projects.Extensibility;

using Elrevia.Together.OpenAPI3.Projects;

namespace Elrevia.Together.EcoDiagram.Properties {
	/// <summary>
	/// Backs the DeleteAction tagged value; the id string must match the one used by that property.
	/// </summary>
	internal class DeleteActionEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public DeleteActionEditor() : base("[ECO]editor.DeleteAction", true) 
		{
            // Four choices, with "Default" first; the labels are resource keys resolved by the
            // provider passed below.
            string [,] values = 
                {
                    {"Default", "$EcoDeleteAction.Default"},
                    {"Allow", "$EcoDeleteAction.Allow"},
                    {"Prohibit", "$EcoDeleteAction.Prohibit"},
                    {"Cascade", "$EcoDeleteAction.Cascade"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}

	}
		
	/// <summary>
	/// Backs the DefaultRegionMode tagged value, with the same four-row layout as the delete-action
	/// table.
	/// </summary>
	internal class DefaultRegionModeEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public DefaultRegionModeEditor() : base("[ECO]editor.DefaultRegionMode", true) 
		{
            string [,] values = 
                {
                    {"Default", "$EcoDefaultRegionMode.Default"},
                    {"None", "$EcoDefaultRegionMode.None"},
                    {"Existence", "$EcoDefaultRegionMode.Existence"},
                    {"Cascade", "$EcoDefaultRegionMode.Cascade"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}

	}


	/// <summary>
	/// Backs the SaveAction tagged value.
	/// </summary>
	internal class SaveActionEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public SaveActionEditor() : base("[ECO]editor.SaveAction", true) 
		{
            // Unlike the delete-action and region-mode tables there is no "Default" row; "None"
            // comes first.
            string [,] values = 
                {
                    {"None", "$EcoSaveAction.None"},
                    {"Freeze", "$EcoSaveAction.Freeze"},
                    {"DbAssign", "$EcoSaveAction.DbAssign"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}

	}

	/// <summary>
	/// Stores numeric strings rather than names. For example, choosing the Composite label stores
	/// "2".
	/// </summary>
	internal class AggregationEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public AggregationEditor() : base("[ECO]editor.Aggregation", true) 
		{
            string [,] values = 
                {
                    {"0", "$EcoAggregation.None"},
                    {"1", "$EcoAggregation.Aggregate"},
                    {"2", "$EcoAggregation.Composite"}                };
            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}


	/// <summary>
	/// Multiplicity choices need no translation, so the labels are the literal ranges.
	/// </summary>
	internal class MultiplicityEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public MultiplicityEditor() : base("[ECO]editor.Multiplicity", true) 
		{
            string [,] values = 
                {
                    {"0..1", "0..1"},
                    {"1", "1"},
                    {"0..*", "0..*"},
                    {"1..*", "1..*"}
                };
            // Called without a resource provider, so the second column appears as written.
            SetValues(values);
		}
	}
			
	
	/// <summary>
	/// Three table-mapping choices, with the labels looked up in resources.
	/// </summary>
	internal class TableMappingEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public TableMappingEditor() : base("[ECO]editor.TableMapping", true) 
		{
            string [,] values = 
                {
                    {"Own", "$EcoTableMapping.Own"},
                    {"Parent", "$EcoTableMapping.Parent"},
                    {"Children", "$EcoTableMapping.Children"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}

	}

	/// <summary>
	/// Five optimistic-locking choices, from "Default" through "TimeStamp".
	/// </summary>
	internal class OptimisticLockingEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public OptimisticLockingEditor() : base("[ECO]editor.OptimisticLocking", true) 
		{
            string [,] values = 
                {
                    {"Default", "$EcoOptimisticLocking.Default"},
                    {"Off", "$EcoOptimisticLocking.Off"},
                    {"ModifiedMembers", "$EcoOptimisticLocking.ModifiedMembers"},
                    {"AllMembers", "$EcoOptimisticLocking.AllMembers"},
                    {"TimeStamp", "$EcoOptimisticLocking.TimeStamp"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}
		
	
	/// <summary>
	/// The id suffix is lower-case "persistence", unlike the other ids in this file, so a referring
	/// property has to use that exact spelling.
	/// </summary>
	internal class PersistenceEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.ComboBoxEditor	{	

	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public PersistenceEditor() : base("[ECO]editor.persistence", true) 
		{
            string [,] values = 
                {
                    {"persistent", "$EcoPersistence.persistent"},
                    {"transient", "$EcoPersistence.transient"}
                };

            SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}
}
