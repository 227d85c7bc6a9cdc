/*
 * Holds the branching settings of one item: whether its configuration is fixed and to which
 * ViewConfiguration, whether it branches on change, and its branch state. readGuts fills these
 * from a Command. writeGuts sends the item ID, the settings and two flags that record whether
 * setConfig or setBranchOnChange was called since the last read or write. Both methods clear those
 * flags, so each change is flagged in the next writeGuts only.
 */
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.lang;
using StringBuffer = java.lang.StringBuffer;
namespace com.quavavio.starteam
{
    public class ItemBehavior 
    {
        public const int BRANCH_STATE_BRANCHABLE = 0;
        public const int BRANCH_STATE_BRANCHED = 1;
        public const int BRANCH_STATE_ROOT = 2;
        /// <summary>
        /// m_nBranchState holds one of these four values; ToString shows any other value as
        /// UNKNOWN!!!.
        /// </summary>
        public const int BRANCH_STATE_NOT_SUPPORTED = 3;
        
        private bool m_bFixedConfig;
        private ViewConfiguration m_ViewConfiguration;
        private bool m_bBranchOnChange;
        /// <summary>
        /// Set only by readGuts and never written back; until then it is
        /// BRANCH_STATE_NOT_SUPPORTED.
        /// </summary>
        private int m_nBranchState;
        private int m_nItemID;
        
        private bool m_bUpdateConfig;
        private bool m_bUpdateBranch;
        
        internal ItemBehavior(int nItemID)
        {
            initFields();
            m_nItemID = nItemID;
        }
        
        internal virtual int getItemID()
        {
            return m_nItemID;
        }
        
        public virtual bool getFixConfig()
        {
            return m_bFixedConfig;
        }
        
        public virtual ViewConfiguration getConfig()
        {
            return m_ViewConfiguration;
        }
        
        internal virtual void  setConfig(ViewConfiguration viewConfiguration)
        {
            m_ViewConfiguration = viewConfiguration;
            // A null configuration clears the fixed flag, and a non-null one sets it.
            m_bFixedConfig = (m_ViewConfiguration == null) ? false : true;
            m_bUpdateConfig = true;
        }
        
        public virtual bool getBranchOnChange()
        {
            return m_bBranchOnChange;
        }
        
        internal virtual void  setBranchOnChange(bool bBranchOnChange)
        {
            m_bBranchOnChange = bBranchOnChange;
            m_bUpdateBranch = true;
        }
        
        public virtual int getBranchState()
        {
            return m_nBranchState;
        }
        
        public override string ToString()
        {
            java.lang.StringBuffer out_Renamed = new java.lang.StringBuffer(500);
            string eol = java.lang.System.getProperty("line.separator");
            
            out_Renamed.append("  FixConfig: ");
            if (m_bFixedConfig)
            {
                out_Renamed.append("true");
            }
            else
            {
                out_Renamed.append("false");
            }
            out_Renamed.append(eol);
            
            out_Renamed.append("  ViewConfiguration: ");
            if (m_ViewConfiguration != null)
            {
                out_Renamed.append(m_ViewConfiguration.ToString());
            }
            out_Renamed.append(eol);
            
            out_Renamed.append("  BranchOnChange: ");
            if (m_bBranchOnChange)
            {
                out_Renamed.append("true");
            }
            else
            {
                out_Renamed.append("false");
            }
            out_Renamed.append(eol);
            
            out_Renamed.append("  BranchState: ");
            switch (m_nBranchState)
            {
                
                case BRANCH_STATE_BRANCHABLE: 
                    out_Renamed.append("BRANCH_STATE_BRANCHABLE");
                    break;
                
                case BRANCH_STATE_BRANCHED: 
                    out_Renamed.append("BRANCH_STATE_BRANCHED");
                    break;
                
                case BRANCH_STATE_ROOT: 
                    out_Renamed.append("BRANCH_STATE_ROOT");
                    break;
                
                case BRANCH_STATE_NOT_SUPPORTED: 
                    out_Renamed.append("BRANCH_STATE_NOT_SUPPORTED");
                    break;
                
                default: 
                    out_Renamed.append("UNKNOWN!!!");
                    break;
                
            }
            
            return out_Renamed.ToString();
        }

        internal virtual void readGuts(Command store)
		{
			m_bFixedConfig = store.readBoolean();
			// A tip configuration is always created and filled, so after reading
			// m_ViewConfiguration is not null even when the configuration is not fixed.
			m_ViewConfiguration = ViewConfiguration.createTip();
			m_ViewConfiguration.readGuts(store);

			m_bBranchOnChange = store.readBoolean();
			// The next boolean is read and dropped only to stay aligned with the stream.
			m_nBranchState = store.readInt();
			// No longer needed since state rides on getStamp.
			store.readBoolean();

			m_bUpdateConfig = false;
			m_bUpdateBranch = false;
        }

        internal virtual void writeGuts(Command store)
		{
			// The write order differs from readGuts: it starts with the item ID, leaves out the
			// branch state, and ends with the two update flags.
			store.writeInt(m_nItemID);
			store.writeBoolean(m_bFixedConfig);
			// A null configuration is written as a tip configuration, so the stream always carries
			// a configuration block.
			ViewConfiguration viewCfg = (m_ViewConfiguration != null) ? m_ViewConfiguration : ViewConfiguration.createTip();
			viewCfg.writeGuts(store);

			store.writeBoolean(m_bBranchOnChange);
			// No longer needed since state rides on getStamp.
			store.writeBoolean(false);
			store.writeBoolean(m_bUpdateConfig);
			store.writeBoolean(m_bUpdateBranch);

			// Clearing here means a second writeGuts with no setter call in between reports no
			// changes.
			m_bUpdateConfig = false;
			m_bUpdateBranch = false;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private void  initFields()
        {
            m_bFixedConfig = false;
            m_ViewConfiguration = null;
            m_bBranchOnChange = false;
            // Item ID -1 is the default only until the constructor stores the real one.
            m_nBranchState = BRANCH_STATE_NOT_SUPPORTED;
            m_nItemID = - 1;
            m_bUpdateConfig = false;
            m_bUpdateBranch = false;
        }
        
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
