/*
 * Declares getters and setters for arrays of behavior instructions: one array with no key, and
 * arrays keyed by a property name plus a from-value and a to-value.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.elrevia.starteam.gui.model.customlayout
{
	public interface BehaviorRulebase
	{
		BehaviorInstruction[] getInitObjectInstructions();
		void setInitObjectInstructions(BehaviorInstruction[] instructions);
		BehaviorInstruction[] getPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo);
		void setPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo, BehaviorInstruction[] instructions);
		object MemberwiseClone();

		string ToString();
	}
}
