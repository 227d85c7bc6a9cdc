// web service $safeitemname$ in $rootnamespace$
