/*
 * Boolean field type that only passes its owner on to TADONETField's constructor.
 */
namespace Eco.Vcl
{
  #region TADONETBooleanField

  [System.ComponentModel.ToolboxItem(false)]
  public class TADONETBooleanField : TADONETField
  {
    public TADONETBooleanField(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
  }
  #endregion
}
