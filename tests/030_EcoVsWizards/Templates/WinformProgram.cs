// program starting $WinFormClassName$ $safeitemname$ in $rootnamespace$
