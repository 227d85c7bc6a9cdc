/*
 * Defines the fixed set of answer choices passed to ErrorHandler.handleMessage and returned by it.
 * The constructors are private, so only these static instances exist, and callers compare results
 * against them by reference.
 */
using System;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui.model 
{
	public class ErrorHandlerOption
	{
		private System.String m_key = null;
		
        private System.Boolean m_isActionInfo;

		private ErrorHandlerOption(System.String key) : this(key, false)
		{
		}
		
        private ErrorHandlerOption(System.String key, System.Boolean actionInfo)
		{
			m_key = key;
			m_isActionInfo = actionInfo;
		}
		
        /// <summary>
        /// With the action-info flag set, the full ActionInfo registered under the key is returned.
        /// Otherwise the key's plain string is wrapped in a new ActionInfo with no second value.
        /// Every shown instance sets the flag.
        /// </summary>
        public virtual ActionInfo getActionInfo()
		{
			if (m_isActionInfo)
				return Res.getActionInfo(m_key);
			System.String s = Res.getString(m_key);
			return new ActionInfo(s, null);
		}
		
        public override System.String ToString()
		{
			return this.getActionInfo().getDisplayText();
		}
		
		public static readonly ErrorHandlerOption IGNORE_ALL = new ErrorHandlerOption(ResIDs.IGNORE_ALL, true);
		public static readonly ErrorHandlerOption YES = new ErrorHandlerOption(ResIDs.YES, true);
		public static readonly ErrorHandlerOption YES_ALL = new ErrorHandlerOption(ResIDs.YES_TO_ALL, true);
		public static readonly ErrorHandlerOption NO = new ErrorHandlerOption(ResIDs.NO, true);
		public static readonly ErrorHandlerOption NO_ALL = new ErrorHandlerOption(ResIDs.NO_TO_ALL, true);
		public static readonly ErrorHandlerOption OK = new ErrorHandlerOption(ResIDs.OK, true);
		public static readonly ErrorHandlerOption CANCEL = new ErrorHandlerOption(ResIDs.CANCEL, true);
	}
}
