// resources $safeitemname$ in $rootnamespace$
