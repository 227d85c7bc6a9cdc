/*
 * Removes from the generated class the members of a feature that no longer exists in the model.
 * The constructor looks up, in the owner's member tables, the underscore-prefixed property, the
 * loopback index member and a DeriveAndSubscribe method under either ISubscriber spelling. Perform
 * removes the main member and each of those that is still present.
 */
#region

using System;
using System.CodeDom;
using Eco.ObjectRepresentation;
using Eco.Subscription;

#endregion

namespace Eco.ModelLayer.Bds
{
	public class EcoFeatureDeleteMapping : EcoFeatureToCodeMapping
	{
		private readonly EcoClassToCodeMapping classMapping;
		private readonly CodeTypeMember mainProperty;
		private readonly CodeTypeMember internalProperty;
		private readonly CodeTypeMember loopbackIndexProperty;
		private readonly bool isStructural;
		private readonly CodeMemberMethod deriveAndSubscribeMethod;

		public EcoFeatureDeleteMapping(EcoClassToCodeMapping cm, CodeTypeMember ctm)
		{
			classMapping = cm;
			mainProperty = ctm;
			// Only a property counts as structural, and only then is a reindex reported.
			isStructural = ctm is CodeMemberProperty;
			internalProperty = classMapping.codeMembers["_" + mainProperty.Name] as CodeTypeMember;
			loopbackIndexProperty = classMapping.loopbackIndicesMembers[mainProperty.Name] as CodeTypeMember;
			deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainProperty.Name + "DeriveAndSubscribe,ISubscriber,ISubscriber"];
			if (deriveAndSubscribeMethod == null)
				deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainProperty.Name + "DeriveAndSubscribe,Eco.Subscription.ISubscriber,Eco.Subscription.ISubscriber"];
		}

		public override bool NeedsReindex {
			get {
				return isStructural;
			}
		}
		public override bool IsSettable {
			get {
				return false;
			}
		}


		public override void Perform()
		{
			classMapping.codeClass.Members.Remove(mainProperty);
			// Companion members may be null or already gone from their collection, so each is
			// checked before removal.
			if (internalProperty != null && classMapping.codeClass.Members.Contains(internalProperty))
				classMapping.codeClass.Members.Remove(internalProperty);
			if (loopbackIndexProperty != null && classMapping.loopbackIndicesStruct.Members.Contains(loopbackIndexProperty))
				classMapping.loopbackIndicesStruct.Members.Remove(loopbackIndexProperty);
			if (deriveAndSubscribeMethod != null && classMapping.codeClass.Members.Contains(deriveAndSubscribeMethod))
				classMapping.codeClass.Members.Remove(deriveAndSubscribeMethod);
		}
	}
}
