unit $EcoSpaceUnitName$;

interface

uses
  Eco.Handles;

type
  [EcoSpace]
  $ClassNamePrefix$$EcoSpaceClassName$ = class(DefaultEcoSpace)
  end;

implementation

end.
