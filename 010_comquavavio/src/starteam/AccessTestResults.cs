namespace com.quavavio.starteam
{
	using com.ms.vjsharp.lang;
	
	/// <summary>
	/// Holds an access test outcome and the matched entries that explain it; the array is stored
	/// and returned as given, without copying.
	/// </summary>
	public class AccessTestResults
	{
		
		private bool m_bGranted;
		
		private MatchedACE[] m_explanation;
		
		/// <summary>
		/// Creation entry point.
		/// </summary>
		internal AccessTestResults(bool bGranted, MatchedACE[] explanation)
		{
			m_bGranted = bGranted;
			m_explanation = explanation;
		}
		
		/// <summary>
		/// Returns true if access was granted in the test, given the permissions.
		/// </summary>
		/// <returns>true if access was granted</returns>
		public virtual bool isGranted()
		{
			return m_bGranted;
		}
		
		/// <summary>
		/// Returns a list of matched access control entries for the given user and permissions.
		/// 
		/// <para>
		/// If all the requested permissions aren't represented by the ACEs in the list,
		/// an additional EffectiveACE will be in the list at the end which identifies the
		/// permissions that weren't covered by complete ACEs.
		/// </para>
		/// </summary>
		/// <returns>a list of matched access control entries</returns>
		public virtual MatchedACE[] getExplanation()
		{
			// The entries follow ACL order; the ones with index -1 stand for a missing ACL or
			// rights that no entry covered.
			return m_explanation;
		}
		
		/// <summary>
		/// Metadata cloning method.
		/// </summary>
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Metadata toString() method.
		/// </summary>
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
