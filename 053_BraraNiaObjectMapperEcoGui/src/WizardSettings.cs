using System;

namespace BraraNia.ObjectMapper.EcoGui
{
	/// <summary>
	/// What the wrap-database wizard starts from: the package name, the connection string, and the
	/// database and provider types by their enum names ("MSSqlServer", "Bdp").
	/// </summary>
	public class WizardSettings
	{
		private string m_Name = "";
		private string m_ConnectionString = "";
		private string m_Database = "";
		private string m_Provider = "";

		public WizardSettings()
		{
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string ConnectionString
		{
			get { return m_ConnectionString; }
			set { m_ConnectionString = value; }
		}

		public string Database
		{
			get { return m_Database; }
			set { m_Database = value; }
		}

		public string Provider
		{
			get { return m_Provider; }
			set { m_Provider = value; }
		}
	}
}
