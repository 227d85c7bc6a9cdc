/*
 * Plugin that opens a debugger window on the given model layer space; each Execute call creates a
 * new window, shows it and then brings it to the front.
 */
using Eco.Windows.Forms;

namespace Eco.ModelLayer
{
    public class EcoSpaceDebuggerPlugin: IModelEditorPlugin
    {
        #region IModelEditorPlugin Members

        public string Caption
        {
            get
            {
                return "EcoSpace debugger";
            }
        }

        public void Execute(EcoModelLayerSpace space)
        {
            EcoSpaceDebugger debugger = new EcoSpaceDebugger(space);
            debugger.Show();
            debugger.Activate();
        }


        #endregion

        public EcoSpaceDebuggerPlugin()
        {
        }
    }
}
