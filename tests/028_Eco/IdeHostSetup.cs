// Starts the IDE host stand-in once with the ECO package loaded by the host, and the model service and design
// tools registered as the loader registers them after its licence check, and runs a command whose dialogs a timer answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Eco.Ide.Bds;
using IdeHost;

namespace Tests.EcoIde
{
	static class IdeHostSetup
	{
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "EcoIde-" + Guid.NewGuid().ToString("N"));
		static bool registered;
		/// <summary>The host's ECO messages right after it loaded the package.</summary>
		public static string[] LoadMessages;

		/// <summary>The host with the package's services; the wizards find the shipped templates in its folder.</summary>
		public static void Start()
		{
			Host.Start();
			if (registered)
				return;
			registered = true;
			// The package loaded once a process, as the host loads it: its loader registers the IDE services, the
			// menu and the validate menus, then stops at its licence check; what it registers after the check
			// follows here in its order, before any project opens (the ECO menu keeps the items added so far).
			Packages.LoadAll(Host.Window);
			HostMessageGroup eco = Host.Messages.GetGroup("ECO") as HostMessageGroup;
			LoadMessages = eco == null ? new string[0] : eco.Messages;
			Tests.ModelService.ModelServiceSetup.Install();
			global::Eco.ModelEditor.Design.ModelEditorTool.IDERegister();
			global::Eco.ModelLayer.Design.PrototypeTool.IDERegister();
			global::Eco.Handles.Design.Registration.IDERegister();
			global::Eco.Handles.Design.CodeGenAutoform.IDERegister();
		}

		/// <summary>Runs the action; a timer fills and confirms the wizard's dialog and closes any other window, whose text it returns.</summary>
		public static List<string> Answering(Action run, Action<ProjectWizardForm> fill)
		{
			return Answering<ProjectWizardForm>(run, fill);
		}

		/// <summary>Runs the action; a timer fills and confirms the dialog of type T and closes any other window, whose text it returns.</summary>
		public static List<string> Answering<T>(Action run, Action<T> fill) where T : Form
		{
			List<string> others = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
				{
					if (f is T)
					{
						fill((T)f);
						f.DialogResult = DialogResult.OK;
					}
					else if (f.Modal)
					{
						others.Add(f.Text + ": " + Texts(f));
						f.Close();
					}
				}
			};
			timer.Start();
			try
			{
				run();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return others;
		}

		static string Texts(Control c)
		{
			string s = c.Text;
			foreach (Control child in c.Controls)
				s += " " + Texts(child);
			return s;
		}

		static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}
	}
}
