namespace Elrevia.Together.EcoDiagram
{
	/// <summary>
	/// The metaclass names of the ECO model elements and the diagram kinds the module serves, as the
	/// module registers them with the host.
	/// </summary>
	public class EcoDiagramStrings
	{
		public const string MetaclassEcoClass = "EcoClass";
		public const string MetaclassEcoPackage = "EcoPackage";
		public const string MetaclassEcoAttribute = "EcoAttribute";
		public const string MetaclassEcoOperation = "EcoOperation";
		public const string MetaclassEcoAssociationEnd = "EcoAssociationEnd";
		public const string MetaclassEcoAssociationLink = "EcoAssociation Link";
		public const string MetaclassEcoGeneralizationLink = "EcoGeneralization Link";

		public const string DiagramKindClassDiagram = "Class Diagram";
		public const string DiagramKindPackageDiagram = "Package Diagram";
		/// <summary>
		/// The diagram kind whose toolbox holds the ECO tools: the class diagram, the only class diagram
		/// kind the module registers meta data for.
		/// </summary>
		public const string DiagramKindEcoClassDiagram = DiagramKindClassDiagram;
	}
}
