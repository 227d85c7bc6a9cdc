// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.ExceptionHelper: the constructors of the runtime's
// Exception class (CreateFmt, CreateHelp, ...) over .NET exceptions of the class a class reference names.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
	public static class ExceptionHelper
	{
		/// <summary>An exception of the class Self names, its message Msg formatted with Args (Delphi's Format).</summary>
		public static Exception CreateFmt(TClass Self, string Msg, object[] Args)
		{
			return Create(Self, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), 0);
		}

		public static Exception CreateHelp(TClass Self, string Msg, int AHelpContext)
		{
			return Create(Self, Msg, AHelpContext);
		}

		public static Exception CreateFmtHelp(TClass Self, string Msg, object[] Args, int AHelpContext)
		{
			return Create(Self, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
		}

		public static int HResult(Exception Self)
		{
			return Marshal.GetHRForException(Self);
		}

		private static Exception Create(TClass Self, string message, int helpContext)
		{
			Type type = Self.InstanceType;
			Exception e = type != null && typeof(Exception).IsAssignableFrom(type) && type.GetConstructor(new[] { typeof(string) }) != null
				? (Exception)Activator.CreateInstance(type, message)
				: new Exception(message);
			if (helpContext != 0)
				e.Data["HelpContext"] = helpContext;
			return e;
		}
	}
}
