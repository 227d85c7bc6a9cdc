namespace $rootnamespace$
{
	// The interfaces the model's classes implement go here.
}
