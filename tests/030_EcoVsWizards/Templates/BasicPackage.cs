// package $PackageName$ $safeitemname$ in $rootnamespace$
