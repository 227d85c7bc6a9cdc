/*
 * Wraps an SDK item revision and exposes its fields as read-only properties, each forwarding to
 * the matching SDK getter. ObjectTime and Time are turned into System.DateTime through
 * OLEDateAdapter. Java Throwables from the getters are rethrown as whatever Wrapper.Wrap returns.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;
	using Throwable = java.lang.Throwable;

	public class ItemRevision : SimpleTypedResource
	{
		/// <summary>
		/// Kept as the exact SDK type so the getters can reach the revision-specific methods; the
		/// same object also goes to the base constructor.
		/// </summary>
		private com.quavavio.starteam.ItemRevision m_impl = null;

		public ItemRevision(com.quavavio.starteam.ItemRevision impl) : base(impl)
		{
			this.m_impl = impl;
		}

		/// <summary>
		/// Null maps to null, and the implicit conversion below does the reverse mapping the same
		/// way.
		/// </summary>
		static public ItemRevision Wrap(com.quavavio.starteam.ItemRevision impl)
		{
			return (impl != null) ? new ItemRevision(impl) : null;
		}

		static public implicit operator com.quavavio.starteam.ItemRevision(ItemRevision arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		public System.DateTime ObjectTime
		{
			get {
				try { return new OLEDateAdapter(this.m_impl.getObjectTime()); } catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int UserID
		{
			get {
				try { return this.m_impl.getUserID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ProjectID
		{
			get {
				try { return this.m_impl.getProjectID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int BranchFlag
		{
			get {
				try { return this.m_impl.getBranchFlag(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ParentItemID
		{
			get {
				try { return this.m_impl.getParentItemID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int BranchState
		{
			get {
				try { return this.m_impl.getBranchState(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ViewID
		{
			get {
				try { return this.m_impl.getViewID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int LocationItemID
		{
			get {
				try { return this.m_impl.getLocationItemID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ObjectID
		{
			get {
				try { return this.m_impl.getObjectID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public System.DateTime Time
		{
			get {
				// Same conversion as ObjectTime, applied to the SDK's getTime value.
				try { return new OLEDateAdapter(this.m_impl.getTime()); } catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}
	}
}
