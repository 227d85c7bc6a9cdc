// auto form $safeitemname$ in $rootnamespace$
