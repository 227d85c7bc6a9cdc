unit $VclFormUnitName$;

interface

uses
  Forms;

type
  $ClassNamePrefix$$VclFormClassName$ = class(TForm)
  end;

var
  $VclFormClassName$: $ClassNamePrefix$$VclFormClassName$;

implementation

{$R *.nfm}

end.
