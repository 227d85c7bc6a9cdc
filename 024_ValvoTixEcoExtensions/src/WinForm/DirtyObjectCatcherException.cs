using System;
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.WinForm
{
	/// <summary>
	/// Base exception class for all DirtyObjectCatcher related exceptions.
	/// </summary>
	public class DirtyObjectCatcherException : Exception
	{
		/// <summary>
		/// Constructs a new DirtyObjectCatcherException.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public DirtyObjectCatcherException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Thrown if there are unsaved (actual) changes to the same objects that has been
	/// made in the current DirtyObjectCatcher.
	/// </summary>
	public class ConflictingUpdateException : DirtyObjectCatcherException
	{
		/// <summary>
		/// Holds a clone made at construction, so later edits to the caller's list do not change
		/// what the exception reports.
		/// </summary>
		private readonly IObjectList conflictingObjects;
		/// <summary>
		/// Constructs a new instance of ConflictingUpdateException
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="conflictingObjects">
		/// An IObjectList containing the current clones of the conflicting objects.
		/// Useful for debug purposes.
		/// </param>
		public ConflictingUpdateException(string message, IObjectList conflictingObjects) : base(
			message)
		{
			if (conflictingObjects == null) throw new ArgumentNullException("conflictingObjects");
			// Cloning keeps the reported objects as they were when the conflict was detected.
			this.conflictingObjects = (IObjectList)conflictingObjects.CloneValue(true);
		}

		/// <summary>
		/// Read-only IObjectList containing the current objects that caused
		/// the ConflictingUpdateException.
		/// </summary>
		public IObjectList ConflictingObjects
		{
			get
			{
				return conflictingObjects;
			}
		}
	}
}
