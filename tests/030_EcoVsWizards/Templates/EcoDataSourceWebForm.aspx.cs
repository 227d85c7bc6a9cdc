// web form using $FullEcoSpaceTypeName$ $safeitemname$ in $rootnamespace$
