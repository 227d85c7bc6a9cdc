using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The event (MPX) options tab: whether events are used, whether they refresh the panes at
	/// once, and the shortest and longest delay of such a refresh in seconds.
	/// </summary>
	public class PersonalOptionsMPX : FormLayoutPanel
	{
		private PersonalOptionCheckBox m_enable;
		private PersonalOptionCheckBox m_refresh;
		private PersonalOptionIntegerField m_min;
		private PersonalOptionIntegerField m_max;
		private CheckBox m_caEnabled = new CheckBox();
		private TextBox m_caAddress = new TextBox();
		private NumericUpDown m_caPort = new NumericUpDown();
		private NumericUpDown m_caThreads = new NumericUpDown();

		public PersonalOptionsMPX() : base()
		{
			m_enable = new PersonalOptionCheckBox("enable", Res.getActionInfo(ResIDs.MPX_ENABLE_MPX_CHECKBOX_ACTION), "Workspace::Falcon", false);
			m_refresh = new PersonalOptionCheckBox("refresh", Res.getActionInfo(ResIDs.MPX_AUTOMATIC_REFRESH_CHECKBOX_ACTION), "Workspace::Instant Refresh", false);
			m_min = new PersonalOptionIntegerField("min", "Workspace::Instant Refresh Min Time", 5, 3600, 5, 1);
			m_max = new PersonalOptionIntegerField("max", "Workspace::Instant Refresh Max Time", 5, 3600, 60, 1);
			System.Windows.Forms.Label minLabel = new System.Windows.Forms.Label();
			minLabel.Name = "minLabel";
			minLabel.Text = Res.getActionInfo(ResIDs.MPX_MIN_DELAY_LABEL_ACTION).getText();
			System.Windows.Forms.Label maxLabel = new System.Windows.Forms.Label();
			maxLabel.Name = "maxLabel";
			maxLabel.Text = Res.getActionInfo(ResIDs.MPX_MAX_DELAY_LABEL_ACTION).getText();
			m_enable.AutoSize = true;
			m_refresh.AutoSize = true;
			this.Controls.AddRange(new Control[] { m_enable, m_refresh, minLabel, m_min, maxLabel, m_max });
			// The cache agent fields show this manager's current settings and are stored only by
			// saveCAProps, not by the options manager.
			com.elrevia.starteam.cacheagent.CacheAgentManager ca = com.elrevia.starteam.cacheagent.CacheAgentManager.getManager();
			m_caEnabled.Name = "caEnabled";
			m_caEnabled.AutoSize = true;
			m_caEnabled.Text = Res.getString(ResIDs.ENABLE_CACHE_AGENT_CHECKBOX);
			m_caEnabled.Checked = ca.m_enabled;
			m_caAddress.Name = "caAddress";
			m_caAddress.Text = ca.m_caAddress;
			m_caPort.Name = "caPort";
			m_caPort.Maximum = 65535;
			// A port of 0 or less shows the default port instead.
			m_caPort.Value = ca.m_caPort > 0 ? ca.m_caPort : com.elrevia.starteam.cacheagent.CacheAgentManager.DEFAULT_CA_PORT;
			m_caThreads.Name = "caThreads";
			m_caThreads.Minimum = 1;
			m_caThreads.Maximum = 32;
			// Raised to at least 1, because a Value below Minimum makes NumericUpDown throw.
			m_caThreads.Value = System.Math.Max((short) 1, ca.m_numThreads);
			// Named so the constraint string can place them.
			string[] names = { "caAddressLabel", "caPortLabel", "caThreadsLabel" };
			string[] keys = { ResIDs.CACHE_AGENT_ADDRESS_LABEL, ResIDs.CACHE_AGENT_PORT_LABEL, ResIDs.CACHE_AGENT_THREADS_LABEL };
			for (int i = 0; i < names.Length; i++)
			{
				System.Windows.Forms.Label label = new System.Windows.Forms.Label();
				label.Name = names[i];
				label.Text = Res.getString(keys[i]);
				this.Controls.Add(label);
			}
			this.Controls.AddRange(new Control[] { m_caEnabled, m_caAddress, m_caPort, m_caThreads });
			// Only the two check boxes affect which controls are enabled.
			m_enable.CheckedChanged += new EventHandler(this.changed);
			m_refresh.CheckedChanged += new EventHandler(this.changed);
			// Indents of 24 and 42 show that refresh depends on events and the delays depend on
			// refresh. The cache agent block starts 18 below.
			setConstraints("enable.left=form.left+6,enable.top=form.top+6,refresh.left=form.left+24,refresh.top=enable.bottom+6,minLabel.left=form.left+42,minLabel.top=refresh.bottom+6,min.left=minLabel.right+6,min.top=minLabel.top,maxLabel.left=form.left+42,maxLabel.top=min.bottom+6,max.left=min.left,max.top=maxLabel.top,"
				+ "caEnabled.left=form.left+6,caEnabled.top=max.bottom+18,caAddressLabel.left=form.left+24,caAddressLabel.top=caEnabled.bottom+6,caAddress.left=caAddressLabel.right+6,caAddress.top=caAddressLabel.top,caAddress.right=form.right-6,"
				+ "caPortLabel.left=form.left+24,caPortLabel.top=caAddress.bottom+6,caPort.left=caAddress.left,caPort.top=caPortLabel.top,caThreadsLabel.left=form.left+24,caThreadsLabel.top=caPort.bottom+6,caThreads.left=caAddress.left,caThreads.top=caThreadsLabel.top");
		}

		public virtual void setManager(PersonalOptionsManager manager)
		{
			if (manager == null)
				return;
			// Only the four event options go to the manager; the cache agent fields are saved by
			// saveCAProps.
			manager.addControl(m_enable);
			manager.addControl(m_refresh);
			manager.addControl(m_min);
			manager.addControl(m_max);
		}

		/// <summary>
		/// An enabled cache agent named by address needs a port; the user is told otherwise.
		/// </summary>
		public virtual bool validateCAProps()
		{
			// NumericUpDown's default Minimum is 0, so 0 is the port this catches. Without an
			// address, any port passes.
			if (m_caEnabled.Checked && m_caAddress.Text.Trim().Length > 0 && m_caPort.Value < 1)
			{
				MessageBox.Show(this, Res.getString(ResIDs.ENTER_VALID_CA_PORT));
				return false;
			}
			return true;
		}

		/// <summary>
		/// The cache agent settings go to the manager that checkout asks for a cache client.
		/// </summary>
		public virtual void saveCAProps()
		{
			com.elrevia.starteam.cacheagent.CacheAgentManager ca = com.elrevia.starteam.cacheagent.CacheAgentManager.getManager();
			ca.m_enabled = m_caEnabled.Checked;
			ca.m_caAddress = m_caAddress.Text.Trim();
			ca.m_caPort = (short) m_caPort.Value;
			ca.m_numThreads = (short) m_caThreads.Value;
			ca.clearCacheClient();
		}

		private void changed(object sender, EventArgs e)
		{
			fixEnablement();
		}

		/// <summary>
		/// Instant refresh needs events; its delays need instant refresh.
		/// </summary>
		public virtual void fixEnablement()
		{
			m_refresh.Enabled = m_enable.Checked;
			// With events on and refresh off, refresh is enabled but both delays are disabled.
			// With events off, all three are disabled.
			m_min.Enabled = m_max.Enabled = m_enable.Checked && m_refresh.Checked;
		}
	}
}
