object $VclFormClassName$: $ClassNamePrefix$$VclFormClassName$
  Caption = '$VclFormClassName$'
end
