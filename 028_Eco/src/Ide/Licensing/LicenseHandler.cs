using System;
using System.ComponentModel;

namespace Eco.Licensing
{
	/// <summary>The kinds of IDE the framework's design-time licence knows.</summary>
	public enum IdeKind
	{
		/// <summary>The IDE holds no licence for the framework.</summary>
		NoLicense,
		/// <summary>The IDE host whose licence service grants the framework's architect feature.</summary>
		BdsEcoIdeArch,
		VsIde
	}

	/// <summary>Tells the licence handler which kind of IDE (and IDE licence) it runs in.</summary>
	public interface IIdeKind
	{
		IdeKind GetKind();
	}

	/// <summary>How the licence handler tells the developer that the licence check refused.</summary>
	public interface ILicensingGUI
	{
		void ShowLicenseRefused(string licenseInfo);
	}

	/// <summary>
	/// The framework's design-time licence check. It holds no key of its own: the framework is
	/// licensed only where the IDE's own licence service grants it (IdeKind.BdsEcoIdeArch).
	/// </summary>
	public sealed class LicenseHandler
	{
		private static IIdeKind ideKind;
		private static ILicensingGUI gui;

		private LicenseHandler()
		{
		}

		public static void RegisterGUI(ILicensingGUI licensingGUI)
		{
			gui = licensingGUI;
		}

		public static void RegisterIdeKind(IIdeKind kind)
		{
			ideKind = kind;
		}

		private static IdeKind Kind
		{
			get { return ideKind == null ? IdeKind.NoLicense : ideKind.GetKind(); }
		}

		public static bool IsFullyLicensed
		{
			get { return Kind == IdeKind.BdsEcoIdeArch; }
		}

		/// <summary>A seed licence limits the model to a few classes: any licence short of the full one.</summary>
		public static bool IsSeed
		{
			get { return !IsFullyLicensed; }
		}

		public static string LicenseInfo
		{
			get { return IsFullyLicensed ? "Licensed (" + Kind + ")" : "Not licensed"; }
		}

		/// <summary>Throws a LicenseException, after telling the developer, when the framework is not licensed here.</summary>
		public static void CheckLicense()
		{
			if (IsFullyLicensed)
				return;
			if (gui != null)
				gui.ShowLicenseRefused(LicenseInfo);
			throw new LicenseException(typeof(LicenseHandler), null, "The IDE holds no licence for the framework: " + LicenseInfo);
		}
	}
}
