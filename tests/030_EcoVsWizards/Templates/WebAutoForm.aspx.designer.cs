// auto form designer $safeitemname$ in $rootnamespace$
