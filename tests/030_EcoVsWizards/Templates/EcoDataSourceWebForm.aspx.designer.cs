// web form designer $safeitemname$ in $rootnamespace$
