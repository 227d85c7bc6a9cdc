namespace Eco.Framework.DefaultImpl
{
    using Eco.UmlRt;

    /// <summary>
    /// The policies of the members of one class, made when first asked for.
    /// </summary>
    public class ClassFrontsidePolicy
    {
        private FrontsidePolicy policy;
        private IClass umlClass;
        private MemberFrontsidePolicy[] memberPolicies;

        public ClassFrontsidePolicy(FrontsidePolicy Policy, IClass UmlClass)
        {
            this.policy = Policy;
            this.umlClass = UmlClass;
            // There is one slot per structural feature, indexed like AllStructuralFeatures. The
            // size is fixed here.
            this.memberPolicies = new MemberFrontsidePolicy[UmlClass.AllStructuralFeatures.Count];
        }

        public IClass UmlClass
        {
            get
            {
                return this.umlClass;
            }
        }

        public MemberFrontsidePolicy GetMemberPolicy(int index)
        {
            // A slot is filled on first request and reused after. An index outside
            // AllStructuralFeatures throws IndexOutOfRangeException.
            MemberFrontsidePolicy result = this.memberPolicies[index];
            if (result == null)
            {
                result = new MemberFrontsidePolicy(this.policy, this.umlClass.AllStructuralFeatures[index]);
                this.memberPolicies[index] = result;
            }
            return result;
        }
    }
}
