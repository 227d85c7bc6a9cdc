using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Adds a server to the server list, or changes one: its description, address, port and
	/// compression (connections are not encrypted). OK saves the list; a missing value or a
	/// description already used is refused.
	/// </summary>
	public class ServerPropertiesComponent : UserControl, InputValidator
	{
		private TextBox m_description = new TextBox();
		private TextBox m_address = new TextBox();
		private TextBox m_endpoint = new TextBox();
		private CheckBox m_compression = new CheckBox();
		private ServerList m_list;
		private ServerInfo m_original;
		private ErrorHandlerImpl m_handler;

		public ServerPropertiesComponent()
		{
			m_handler = new ErrorHandlerImpl(this);
			string[] names = { "descriptionLabel", "addressLabel", "endpointLabel" };
			string[] keys = { ResIDs.SERVER_DESCRIPTION_LABEL_ACTION, ResIDs.SERVER_ADDRESS_LABEL_ACTION, ResIDs.ENDPOINT_LABEL_ACTION };
			TextBox[] fields = { m_description, m_address, m_endpoint };
			string[] fieldNames = { "m_description", "m_address", "m_endpoint" };
			string constraints = "";
			for (int i = 0; i < names.Length; i++)
			{
				System.Windows.Forms.Label label = new System.Windows.Forms.Label();
				label.Name = names[i];
				label.Text = Res.getActionInfo(keys[i]).getText();
				fields[i].Name = fieldNames[i];
				this.Controls.Add(label);
				this.Controls.Add(fields[i]);
				string top = i == 0 ? "form.top+6" : fieldNames[i - 1] + ".bottom+6";
				constraints += names[i] + ".left=form.left+6," + names[i] + ".top=" + top + "," + names[i] + ".width=110,"
					+ fieldNames[i] + ".left=form.left+122," + fieldNames[i] + ".top=" + names[i] + ".top," + fieldNames[i] + ".right=form.right-6,";
			}
			m_endpoint.Text = "49201";
			m_compression.Name = "m_compression";
			m_compression.AutoSize = true;
			m_compression.Text = Res.getString(ResIDs.SERVER_COMPRESSION);
			this.Controls.Add(m_compression);
			this.Size = new System.Drawing.Size(360, 130);
			FormLayoutEngine.layoutControl(this, constraints + "m_compression.left=form.left+122,m_compression.top=m_endpoint.bottom+6");
		}

		/// <summary>
		/// The list the server is added to; without one, the default list file is used.
		/// </summary>
		public virtual void setServerList(ServerList list)
		{
			m_list = list;
		}

		/// <summary>
		/// Shows a server of the list, which OK then changes.
		/// </summary>
		public virtual void setServerInfo(ServerInfo info)
		{
			m_original = info;
			m_description.Text = info.getDescription();
			m_address.Text = info.getHost();
			m_endpoint.Text = info.getEndpoint();
			m_compression.Checked = info.isCompression();
		}

		public virtual bool isValidInput()
		{
			if (m_list == null)
			{
				m_list = new ServerList();
				java.io.File file = ServerList.getDefaultFile();
				if (file.exists())
					m_list.loadFrom(file);
			}
			ServerInfo info = new ServerInfo(m_description.Text.Trim(), 6, m_address.Text.Trim(), m_endpoint.Text.Trim(), m_compression.Checked, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
			if (m_original != null)
				return ServerInfoModel.updateServerInfo(m_list, info, m_original, m_handler);
			return ServerInfoModel.addServerInfo(m_list, info, m_handler);
		}
	}
}
