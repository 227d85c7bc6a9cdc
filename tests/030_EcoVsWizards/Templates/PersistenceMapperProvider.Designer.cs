// mapper designer $safeitemname$ in $rootnamespace$
