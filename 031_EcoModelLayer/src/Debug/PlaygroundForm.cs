/*
 * A debug window whose buttons run actions against the model of the IDE's active project: loading
 * package files, generating source, opening a space debugger or model editor, converting the type
 * system, editing OCL, validating, and running CodeDomTests or TestSuite. CurrentModel looks the
 * model up again through the IDE services on every access, and most handlers do nothing when it is
 * null. A timer, enabled as soon as the form is built, calls EnsureAllBindingLists on every tick,
 * the same call that button1 makes on demand.
 */
using System;
using System.Windows.Forms;
using Eco.ModelLayer.Bds;
using Eco.Handles;
using Eco.Interfaces;
using Eco.Windows.Forms;
using Eco.Ide;
using Eco.ObjectRepresentation;
using Eco.ModelLayer;
using Eco.Framework.DefaultImpl;
using Eco.Services;

namespace Eco.ModelLayer.Debug
{
    public partial class PlaygroundForm : Form
    {
        public PlaygroundForm(Eco.ModelLayer.Bds.IModelService ms)
        {
            // InitializeComponent must run first so that the buttons, radio buttons and timer
            // exist before any handler can fire.
            InitializeComponent();
            this.modelService = ms;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ElementHandle.EnsureAllBindingLists();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
            {}
        }

        /// <summary>
        /// Reads each selected file into the current model's space, using a new PackageXmlReader
        /// per file and disposing each file's reader once it has been read.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = "ecopkg";
                dlg.Multiselect = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (String file in dlg.FileNames)
                    {
                        using (System.IO.StreamReader stream = new System.IO.StreamReader(file))
                        {
                            new PackageXmlReader(CurrentModel.Space).ReadPackage(stream); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null when no project is active; otherwise the model service's model for that project.
        /// Each access repeats the lookups, so a handler's null check and its later use are
        /// separate lookups.
        /// </summary>
        private IModel CurrentModel
        {
            get
            {
                IIdeService ide = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
                if (ide.GetActiveProject() == null)
                    return null;
                IModelService modelService = EcoIdeIntegration.GetService(typeof(IModelService)) as IModelService;

                return modelService.GetModelForProject(ide.GetActiveProject());
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
                CurrentModel.GenerateSource(false);
        }

        /// <summary>
        /// The designer sets no Interval, so the WinForms default of 100 ms applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Eco.Handles.ElementHandle.EnsureAllBindingLists();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            if (CurrentModel == null)
                return;
            // The cast requires the model's space to be an EcoSpace; Activate brings the debugger
            // window to the front.
            EcoSpaceDebugger dbg = new EcoSpaceDebugger((EcoSpace)CurrentModel.Space);
            dbg.Show();
            dbg.Activate();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
                new ModelEditor(CurrentModel.Space).Show();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
            {
                // Passes the space's TypeSystemService together with the space itself, which
                // requires the space to be a DefaultEcoSpace.
                UmlRtToModelLayer umlrt = new UmlRtToModelLayer();
                umlrt.ConvertModel(((DefaultEcoSpace)CurrentModel.Space).TypeSystemService, CurrentModel.Space);
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
                CurrentModel.GenerateSource(true);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
            {
                // Opens the OCL editor on the type system's Attribute classifier with a fixed
                // starting expression, and shows the edited expression only when the dialog closes
                // with OK.
                Eco.UmlRt.IEcoTypeSystem ts = CurrentModel.TypeSystem;
                Eco.UmlRt.IClassifier specializedthis = ts.GetClassifierByName("Attribute");
                OclServicesImpl servicesimpl = new OclServicesImpl(ts);
                String contextueltexte = "Building.AllInstances";
                OclEditorResult res = OclEditorSupport.ShowEditor(servicesimpl.OclService, ts, specializedthis, contextueltexte, (IExternalVariableList)null);
                if (res.DialogResult == DialogResult.OK)
                    MessageBox.Show(res.Expression);
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // The radio choice selects both the constructor argument and the run method, so "cs"
            // pairs with RunCSharpTests and "pas" with RunDelphiTests; rbCSharp starts checked.
            CodeDomTests tests = new CodeDomTests(rbCSharp.Checked ? "cs" : "pas");
            if (rbCSharp.Checked)
                tests.RunCSharpTests();
            else
                tests.RunDelphiTests();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Same language choice as button10, but runs the working test sets.
            CodeDomTests tests = new CodeDomTests(rbCSharp.Checked ? "cs" : "pas");
            if (rbCSharp.Checked)
                tests.RunWorkingCSharpTests();
            else
                tests.RunWorkingDelphiTests();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
                CurrentModel.GenerateSource(true);
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // The else pairs with the inner if, so no message appears when there is no model.
            if (CurrentModel != null)
                if (CurrentModel.Validate())
                    MessageBox.Show("Model OK");
                else
                    MessageBox.Show("Model contains errors. See message log for details.");
        }

        private void button14_Click(object sender, EventArgs e)
        {
           // Runs the whole suite synchronously on the UI thread, and any compile failure
           // propagates out of this click handler.
           new TestSuite().RunTests();
        }
    }
}
