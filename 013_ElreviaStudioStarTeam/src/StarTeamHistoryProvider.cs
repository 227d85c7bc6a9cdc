/*
 * Serves the IDE as a file history provider under the ident "StarTeamProvider". It returns a
 * StarTeamFileHistory when getStFile finds the file and null otherwise.
 */
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	public class StarTeamHistoryProvider : IOTAFileHistoryProvider
	{
		public string Ident
		{
			get
			{
				return "StarTeamProvider";
			}
		}

		public string Name
		{
			get
			{
				return "StarTeamProvider";
			}
		}

		public IOTAFileHistory GetFileHistory(string fileName)
		{
			com.quavavio.starteam.File file = StarTeamUtils.getStFile(fileName);
			if (file == null)
				return null;

			return new StarTeamFileHistory(file);
		}
	}
}
