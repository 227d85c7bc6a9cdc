// class $safeitemname$ in $rootnamespace$
