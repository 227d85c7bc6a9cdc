unit $PackageUnitName$;

interface

uses
  Eco.UmlCodeAttributes;

type
  [UmlElement('Package', Id='$PackageId$')]
  $ClassNamePrefix$$PackageName$ = class
  end;

implementation

end.
