using Elrevia.Delphi;

namespace Eco.Vcl
{
	/// <summary>
	/// Runs the handles' queued display work when the VCL application is idle. The work itself is the
	/// framework's one idle-time dequeuer (Elrevia.Eco.Vcl.VclFormsDequeuer), so that switching on
	/// both never runs the queue twice per idle.
	/// </summary>
	[TUnitName("Eco.Vcl.Dequeuer")]
	public sealed class TVclFormsDequeuer
	{
		private TVclFormsDequeuer()
		{
		}

		/// <summary>Whether the queued objects are dequeued at idle time.</summary>
		public static bool Active
		{
			get { return Elrevia.Eco.Vcl.VclFormsDequeuer.Active; }
			set { Elrevia.Eco.Vcl.VclFormsDequeuer.Active = value; }
		}
	}
}
