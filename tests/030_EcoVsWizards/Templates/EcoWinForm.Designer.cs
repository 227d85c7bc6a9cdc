// form designer $safeitemname$ in $rootnamespace$
