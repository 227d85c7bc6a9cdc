// EcoSpace designer $safeitemname$ in $rootnamespace$, persistence $EcoSpacePersistence$
