/*
 * Implements BehaviorRulebase without keeping any state. Both getters return null and both setters
 * discard their arguments, so every caller must treat a null array as "no instructions" rather
 * than expect an empty one.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.xml;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.customlayout
{
	public class BehaviorRulebaseImp : com.elrevia.starteam.gui.model.customlayout.BehaviorRulebase
	{
		public virtual BehaviorInstruction[] getInitObjectInstructions()
		{
			return null;
		}

		public virtual void setInitObjectInstructions(BehaviorInstruction[] instructions)
		{
		}

		/// <summary>
		/// Returns null for every property name and value pair, including pairs that were passed to
		/// the setter before.
		/// </summary>
		public virtual BehaviorInstruction[] getPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo)
		{
			return null;
		}

		public virtual void setPropValueChangeInstructions(string propertyName, object valueFrom, object valueTo, BehaviorInstruction[] instructions)
		{

		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		public override string ToString()
			=> com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);

	}
}
