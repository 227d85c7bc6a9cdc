/*
 * Decides whether a view configuration differs from an earlier one: a null or tip initial
 * configuration counts as changed only when the new one is not tip, and label, promotion-state or
 * time based ones count as unchanged only when the new one is the same kind with equal ID or time.
 */
namespace com.elrevia.starteam.gui.model
{
	using System;
	public class BehaviorModel
	{
		public static bool isConfigurationChanged(com.quavavio.starteam.ViewConfiguration initialConfig, com.quavavio.starteam.ViewConfiguration newConfig)
		{
			if ((initialConfig == null) || initialConfig.isTip())
				return !(newConfig.isTip());
			
			if (initialConfig.isLabelBased())
			{
				if (newConfig.isLabelBased())
					return !(initialConfig.getLabelID() == newConfig.getLabelID());
				return true;
			}
			
			if (initialConfig.isPromotionStateBased())
			{
				if (newConfig.isPromotionStateBased())
					return !(initialConfig.getPromotionStateID() == newConfig.getPromotionStateID());
				return true;
			}
			
			if (initialConfig.isTimeBased())
			{
				if (newConfig.isTimeBased())
					return !(initialConfig.getTime().Equals(newConfig.getTime()));
				return true;
			}
			
			return true;
		}
		
		public BehaviorModel()
		{
		}
	}
}
