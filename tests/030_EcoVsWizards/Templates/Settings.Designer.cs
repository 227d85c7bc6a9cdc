// settings $safeitemname$ in $rootnamespace$
