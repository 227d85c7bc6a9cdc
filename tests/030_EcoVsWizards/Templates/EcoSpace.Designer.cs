// EcoSpace designer $safeitemname$ in $rootnamespace$
