// assembly info $safeitemname$ in $rootnamespace$
