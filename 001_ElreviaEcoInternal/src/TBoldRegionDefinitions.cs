namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.UmlRt;

    /// <summary>
    /// The region definitions of a model, by name.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldRegionDefinitions")]
    public class TBoldRegionDefinitions
    {
        private ArrayList definitions = new ArrayList();

        public TBoldRegionDefinitions()
        {
        }

        public int Count
        {
            get
            {
                return this.definitions.Count;
            }
        }

        public TBoldConcreteRegionDefinition this[int index]
        {
            get
            {
                return (TBoldConcreteRegionDefinition)this.definitions[index];
            }
        }

        public TBoldConcreteRegionDefinition FindByName(string Name)
        {
            foreach (TBoldConcreteRegionDefinition definition in this.definitions)
            {
                // Names match case-insensitively and the first match wins; Add does not reject
                // duplicates.
                if (string.Compare(definition.Name, Name, true) == 0)
                {
                    return definition;
                }
            }
            return null;
        }

        public void Add(TBoldConcreteRegionDefinition Definition)
        {
            this.definitions.Add(Definition);
        }

        /// <summary>
        /// The definitions whose root class is the class or one of its superclasses.
        /// </summary>
        public ArrayList GetDefinitionsForClass(IClass UmlClass)
        {
            ArrayList result = new ArrayList();
            foreach (TBoldConcreteRegionDefinition definition in this.definitions)
            {
                // The result is a new list in definition order, holding every definition rooted at
                // the class or one of its superclasses.
                if (UmlClass.EcoClass.IsA(definition.RootClass))
                {
                    result.Add(definition);
                }
            }
            return result;
        }
    }
}
