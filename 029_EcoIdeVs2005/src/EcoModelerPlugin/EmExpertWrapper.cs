#if VS2005
using System;
using Microsoft.VisualStudio.OLE.Interop;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;
using EmVsExperts;
using System.Windows.Forms;
using VSLangProj;
using Eco.Ide.Vs2005.EcoModelerPlugin;

namespace Eco.Ide.Vs2005.EcoModelerPlugin
{
	public class EmExpertWrapper
	{
        IEmVsExpert emExpert;

        public EmExpertWrapper(_DTE application)
        {
            try
            {
                emExpert = new EmVsExpertClass();
                EMVSClient client = new EMVSClient(application);
                emExpert.Connect(client);
            }
            catch (Exception ex)
            {
                // Present messagebox in the ctor in case the object for some reason cannot be initialized
                MessageBox.Show("A fatal error occured loading EcoModeler Integration\n\nPlease contact\nExample Vendor: mailto:support@vendor.example" +
                    " \nreporting this message:\n" +
                    "Msg: \"" + ex.Message + "\"", 
                    "EcoModeler Fatal error", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }
		
		public void Dispose()
		{
            if(emExpert != null)
                emExpert.Disconnect();
            emExpert = null;
		}
        
        public bool HasEmExpert
        {
            get
            {
                return emExpert != null;
            }
        }
			
		public bool IsEcoModelerRunning
		{
			get { return emExpert.IsEcoModelerRunning();}
		}

		public void RunEcoModeler(string filename)
		{
			emExpert.RunEcoModeler(filename);
		}
        
        ~EmExpertWrapper()
        {
        	Dispose();
        }
	}
}
#endif
