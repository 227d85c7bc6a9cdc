// persistence mapper provider for $FullEcoSpaceTypeName$ $safeitemname$ in $rootnamespace$
