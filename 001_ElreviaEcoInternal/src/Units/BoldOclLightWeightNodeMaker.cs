/*
 * Decides whether a structural feature is a persistent association end.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using Eco.Ocl;
    using Eco.UmlRt;
    using System.Runtime.CompilerServices;
    
    
    public sealed class BoldOclLightWeightNodeMaker {
        
        /// <summary>
        /// Returns false for features that are not association ends and for ends whose kind is not
        /// InnerLink. For InnerLink it returns the Persistent flag of the main association end.
        /// </summary>
        internal static bool IsPersistentAssociationEnd(IStructuralFeature feature) {
            bool isPersistent = false;
            if ((feature.FeatureType == FeatureType.AssociationEnd)) {
                IAssociationEnd associationEnd = ((IAssociationEnd)(feature));
                if ((associationEnd.AssociationEndKind == AssociationEndKind.InnerLink)) {
                    isPersistent = ((IEcoStructuralFeature)(associationEnd.EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd)).Persistent;
                }
            }
            return isPersistent;
        }
    }
}
