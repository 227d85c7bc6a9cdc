using System;
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model
{
	
	
	/// <summary>ReportDirectory is a helper class for the report dialog.
	/// It lists the report templates found in the reports directory and opens them for reading.
	/// </summary>
	public class ReportDirectory : ReportLocation
	{
		private const string REPORTS_DIR = "/Reports";
		private const string SYSTEM_PROP_STARTEAM_REPORTS_DIR = "starteam.reports.dir";
		
		private java.io.File m_reportsDir;
		
		/// <summary>Constructor.<p>
		/// construct a <code>ReportDirectory</code> object and initialize it with all files 
		/// found at the default report path (or a path if the <code>starteam.reports.dir</code> 
		/// system property is set).
		/// </summary>
		public ReportDirectory() : base()
		{
			m_reportsDir = getReportPath();
		}
		
		/// <summary>Override the default report location.</summary>
		/// <param name="dir">String name of directory.</param>
		public static void  setDefaultReportsDir(System.String dir)
		{
			java.util.Properties props = java.lang.System.getProperties();
			props.put(SYSTEM_PROP_STARTEAM_REPORTS_DIR, dir);
		}

		/// <summary>
		/// Returns null when no reports directory exists.
		/// </summary>
		public override string[] getAllFiles()
		{
			return m_reportsDir == null?null:m_reportsDir.list();
		}

        public override java.io.InputStream getFileInputStream(System.String filename)
        {
            return new java.io.FileInputStream(new java.io.File(m_reportsDir, filename));
        }
		
		/// <summary>Return the path to the reports directory.
		/// The default is the directory named <code>Reports</code> in the application directory.
		/// If the <code>starteam.reports.dir</code> system property is set, then it becomes
		/// the reports directory.<p>
		/// A further requirement is that this directory exist; otherwise null is returned.
		/// </summary>
		private java.io.File getReportPath()
		{
            System.String reportDir = java.lang.System.getProperty(SYSTEM_PROP_STARTEAM_REPORTS_DIR);
			if (reportDir != null)
			{
				java.io.File file = new java.io.File(reportDir);
				if (file.exists() && file.isDirectory())
					return file;
				else
					return null;
			}
            reportDir = RuntimeEnvironment.getAppDirectory();
            if (reportDir != null)
			{
                java.io.File file = new java.io.File(reportDir, "Reports");
                if (file.exists() && file.isDirectory())
                    return file;
                else
                    return null;
			}
			return null;
		}
	}
}
