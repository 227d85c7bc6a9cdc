namespace Eco.ModelLayer.Bds
{
	/// <summary>Removes from the code a class whose UmlElement id no longer names a class or package of the model.</summary>
	internal class CodeClassDeleteMapping : EcoCodeMapping
	{
		private readonly ClassAndNamespace classAndNamespace;

		public CodeClassDeleteMapping(ClassAndNamespace classAndNamespace)
		{
			this.classAndNamespace = classAndNamespace;
		}

		public override void Perform()
		{
			classAndNamespace.codeNamespace.Types.Remove(classAndNamespace.codeClass);
			classAndNamespace.generatedCodeFile.needsPosting = true;
		}
	}
}
