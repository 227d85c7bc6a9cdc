/*
 * Contract for model editor plugins: a caption and an Execute action run against a space.
 */
namespace Eco.ModelLayer
{
    public interface IModelEditorPlugin
    {
        void Execute(EcoModelLayerSpace space);
        string Caption{ get;}
    }
}
