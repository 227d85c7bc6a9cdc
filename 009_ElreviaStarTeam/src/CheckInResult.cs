/*
 * Wraps a check-in result as a FileResult. It keeps a typed reference to the inner object and
 * offers a Wrap factory that maps null to null, plus a conversion back to the inner type. It adds
 * no members of its own.
 */
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;

namespace Elrevia.StarTeam
{
	public class CheckInResult : FileResult
	{		
		public static implicit operator com.quavavio.starteam.CheckInResult(CheckInResult arg)
		{
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		
		com.quavavio.starteam.CheckInResult m_impl = null;
		
		public CheckInResult(com.quavavio.starteam.CheckInResult impl) : base(impl)
		{
			m_impl = impl;
		}
		
		public static CheckInResult Wrap(com.quavavio.starteam.CheckInResult impl)
		{
			if (impl != null)
				return new CheckInResult(impl);
			else
				return null;
		}
	}
}
