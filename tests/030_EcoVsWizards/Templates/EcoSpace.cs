// $safeitemname$ in $rootnamespace$, model package field: $PackageField$
[!if=(Persistence,"Xml")]
// persistence: XML file
[!else]
// persistence: none
[!endif]
