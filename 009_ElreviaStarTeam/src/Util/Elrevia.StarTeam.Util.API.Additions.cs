/*
 * Declares an interface that gets and sets workstation options as strings by name.
 */
using System;
namespace Elrevia.StarTeam.Util
{
	public interface WorkStationOptions
	{
		void SetOption( String option, String value );
		String GetOption( String option );
		String LocationMsg { get; }
	}
}
