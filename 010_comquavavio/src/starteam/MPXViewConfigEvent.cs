using System;
using java.util;
using com.elrevia.starteam.xml;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	
	/// <summary> Mulitplex event received when the server reports a change in a
	/// view's configuration
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class MPXViewConfigEvent:MPXEvent
	{
		private int m_nViewID;
		private ViewConfiguration m_config;

		/// <summary> Constructs a View Configuration Event from an event received from the
		/// server
		/// </summary>
		/// <param name="msg"> The event message to parse
		/// </param>
		/// <exception cref="com.quavavio.starteam.MPXException">
		/// The event contains invalid information
		/// </exception>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal MPXViewConfigEvent(sbyte[] msg):base(msg)
		{
            MPXViewConfigEvent self = this;
            self.initFields();


			// The ID is read before the configuration so that a missing ViewID fails first; either
			// missing value throws MPXException and no event is built.
			m_nViewID = getRequiredInteger(m_eventData, "ViewID");
			XMLElement config = getRequiredElement(m_eventData, "ViewConfig");
			
			// A ViewConfig element whose ConfigType is not one of the four known values yields a
			// null configuration rather than an error.
			m_config = self.parseViewConfig(config);
			
			// Dumped only after both fields are set, so the output shows the parsed values.
			base.dump();

        }
		
		/// <summary> Returns the ID of the view which has changed its ViewConfiguration</summary>
		public virtual int getViewID()
		{
			return m_nViewID;
		}
		
		/// <summary> Returns the ViewConfiguration to which the view has changed. If the view's
		/// configuration did not change, the ViewConfiguration will be the same as
		/// the prior one.
		/// </summary>
		public virtual ViewConfiguration getViewConfiguration()
		{
			return m_config;
		}
		
		/// <summary> Constructs a ViewConfiguration given an XML element that describes it</summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		private ViewConfiguration parseViewConfig(XMLElement node)
		{
			ViewConfiguration config = null;
			
			if (node != null)
			{
				// ConfigType is required; its absence throws MPXException instead of falling back
				// to the tip.
				String cfgType = getRequiredStringAttribute(node, "ConfigType");
				
				if (cfgType.Equals("Current"))
				{
					config = ViewConfiguration.createTip();
				}
		    else
		    {
		        if (cfgType.Equals("Time"))
		        {
		            // For "Time" the element's value is read as an OLE date; for "Label" and
		            // "Promotion" it is read as an integer ID.
		            OLEDate t = getOLEDateValue(node);
		            config = ViewConfiguration.createFromTime(t);
		        }
		        else
		        {
		            if (cfgType.Equals("Label"))
		            {
		                int lbl = getIntValue(node);
		                config = ViewConfiguration.createFromLabel(lbl);
		            }
		            else
		            {
		                if (cfgType.Equals("Promotion"))
		                {
		                    int ps = getIntValue(node);
		                    config = ViewConfiguration.createFromPromotionState(ps);
		                }
		            }
		        }
		    }
		}
			else
			{
				// A null element is treated as the current (tip) configuration.
				config = ViewConfiguration.createTip();
			}
			
			return config;
		}

        public override String ToString()
        {
            return base.ToString()+" (" + getViewID() +
            		", " + getViewConfiguration() + ")";
        }
		
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			// -1 and null mark an event whose fields were not yet parsed.
			m_nViewID = -1;
			m_config = null;
		}

	}
}
