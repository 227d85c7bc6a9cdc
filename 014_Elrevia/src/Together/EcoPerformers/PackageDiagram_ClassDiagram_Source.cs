/*
 * Declares the metaclass rules for ECO package and class diagrams. Each class fixes its metaclass
 * name through the base constructor. Where rules exist, it registers them in its constructor with
 * addChild for allowed child metaclasses, addOutgoing for link metaclasses and their allowed
 * targets, and addSelfLink. Leaf metaclasses such as attributes and operations register nothing.
 * The generalization and implementation link classes derive from LinkMetaData directly rather than
 * from EcoLinkMetaData.
 */
using System;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.UI;
using Elrevia.Together.OpenAPI3.UI.Basics;
using Elrevia.Together.OpenAPI3.UI.Routers;

using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Utils.Basics;


namespace Elrevia.Together.EcoPerformers
{
    #region Metaclass data definitions
    public class EcoNodeMetaData : NodeMetaData
	{
		public EcoNodeMetaData(string metaclass) : base(metaclass)
		{
        }
	}

	public class EcoLinkMetaData : LinkMetaData
	{
		public EcoLinkMetaData(string metaclass) : base(metaclass)
		{
        }
	}

	// model data
	public class PackageData : EcoNodeMetaData
	{
		/// <summary>
		/// An ECO package may hold classes, plain packages and nested ECO packages; its only
		/// outgoing link is a note link to a Note.
		/// </summary>
		public PackageData() : base("EcoPackage")
		{
			// children
			addChild("EcoClass");
			addChild("Package");
			addChild("EcoPackage");

			// outgoing links
			addOutgoing("Note Link", new String[] {"Note"});
		}
	}

	// model diagram data
	public class DefaultClassDiagramData : DiagramMetaData
	{
		/// <summary>
		/// Registers under the metaclass string "Package Diagram", whatever the class name
		/// suggests; it allows the same three children as the class diagram below.
		/// </summary>
		public DefaultClassDiagramData() : base("Package Diagram")
		{
			// children
			addChild("EcoClass");
			addChild("EcoPackage");
			addChild("Note");
		}
	}

	public class ClassDiagramData : DiagramMetaData
	{
		public ClassDiagramData() : base("Class Diagram")
		{
			// children
			addChild("EcoClass");
			addChild("EcoPackage");
			addChild("Note");
		}
	}


	// model data
	public class ClassData : EcoNodeMetaData
	{
		/// <summary>
		/// Classes may nest other ECO classes as well as hold attributes and operations.
		/// </summary>
		public ClassData() : base("EcoClass")
		{
			// children
			addChild("EcoClass");
			addChild("EcoAttribute");
			addChild("EcoOperation");

			// outgoing links
			addOutgoing("EcoGeneralization Link", new String[] {"EcoClass", "Interface"});
			addOutgoing("Implementation Link", new String[] {"Interface"});
			addOutgoing("EcoAssociation Link", new String[] {"EcoClass", "Interface"});
			// Dependency is the only link here that may also target an "Object".
			addOutgoing("Dependency Link", new String[] {"EcoClass", "Interface", "Object" });
			addOutgoing("Note Link", new String[] {"Note"});
			// EcoAssociation Link is registered again through addSelfLink, in addition to its
			// outgoing rule to classes and interfaces above.
			addSelfLink("EcoAssociation Link");

		}
	}

	public class OperationData : EcoNodeMetaData
	{
		/// <summary>
		/// No children or links are registered, so nothing can be nested under an operation through
		/// these rules.
		/// </summary>
		public OperationData() : base("EcoOperation")
		{
		}
	}

	public class AttributeData : EcoNodeMetaData
	{
		public AttributeData() : base("EcoAttribute")
		{
		}
	}

	public class AssociationEndData : EcoNodeMetaData
	{
		public AssociationEndData() : base("EcoAssociationEnd")
		{
		}
	}

	public class AssociationLinkData : EcoLinkMetaData
	{
		public AssociationLinkData() : base("EcoAssociation Link")
		{
		}
	}

	public class GeneralizationLinkData : LinkMetaData
	{
		public GeneralizationLinkData() : base("EcoGeneralization Link")
		{
		}
	}

	public class ImplementationLinkData : LinkMetaData
	{
		public ImplementationLinkData() : base("Implementation Link") 
		{
		}
	}
	#endregion Metaclass data definitions
}
