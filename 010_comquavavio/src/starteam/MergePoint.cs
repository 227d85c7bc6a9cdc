namespace com.quavavio.starteam
{
	/// <summary> A record indicating that a changed state of source propgrated to target.
	/// 
	/// </summary>
	public class MergePoint
	{
		/// <summary>
		/// Both ends are set through the null-checking setters in the constructor, so neither field
		/// is left null after construction unless Assert.nullArgument returns.
		/// </summary>
		private RevisionID m_source;
		private RevisionID m_target;
		
		/// <summary> Construct a MergePoint from the given source and target RevisionIDs.</summary>
		public MergePoint(RevisionID source, RevisionID target)
		{
			setSource(source);
			setTarget(target);
		}
		
		/// <summary> Get the source.</summary>
		public virtual RevisionID getSource()
		{
			return m_source;
		}
		
		/// <summary> Set the source.</summary>
		public virtual void  setSource(RevisionID source)
		{
			// A null revision is reported through Assert.nullArgument rather than silently stored.
			if (source == null)
			{
				com.quavavio.util.Assert.nullArgument("RevisionID");
			}
			m_source = source;
		}
		
		/// <summary> Get the target.</summary>
		public virtual RevisionID getTarget()
		{
			return m_target;
		}
		
		/// <summary> Set the target.</summary>
		public virtual void  setTarget(RevisionID target)
		{
			if (target == null)
			{
				com.quavavio.util.Assert.nullArgument("RevisionID");
			}
			m_target = target;
		}
	}
}
