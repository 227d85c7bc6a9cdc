/*
 * Abstract base for behavior instructions; each subclass fills itself from a rulebase XML element
 * and type information through loadRulebaseXML, and cloning returns a shallow copy.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.xml;

namespace com.elrevia.starteam.gui.model.customlayout
{
	public abstract class BehaviorInstruction
	{
		public abstract void loadRulebaseXML(com.elrevia.starteam.xml.XMLElement node, com.quavavio.starteam.Type typeInfo);

		public BehaviorInstruction()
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
