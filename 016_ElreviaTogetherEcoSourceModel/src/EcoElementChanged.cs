/*
 * Delegate for change notifications that pass the EcoElement that changed.
 */
namespace Elrevia.Together.EcoSourceModel
{
    public delegate void EcoElementChanged(EcoElement el);
}
