// program serving $FullPMPTypeName$ as $ServerName$ at $ServerUrl$
