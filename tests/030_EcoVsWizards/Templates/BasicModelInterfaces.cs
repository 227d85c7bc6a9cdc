// interfaces $safeitemname$ in $rootnamespace$
