program $ProjectName$;

uses
  Forms,
  $VclFormUnitName$ in '$VclFormUnitName$.pas',
  $EcoSpaceUnitName$ in '$EcoSpaceUnitName$.pas';

begin
  Application.Initialize;
  Application.CreateForm($ClassNamePrefix$$VclFormClassName$, $VclFormClassName$);
  Application.Run;
end.
