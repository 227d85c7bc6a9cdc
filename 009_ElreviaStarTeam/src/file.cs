using System;
using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Managed wrapper over the library's file object. Every member forwards to m_impl, and any
	/// java.lang.Throwable from the library is converted by JSharp.Wrapper.Wrap and rethrown as a
	/// System.Exception, so callers only need to catch .NET exceptions.
	/// </summary>
	public class File : Item, ISecurableObject, ISecurable
	{
		/// <summary>
		/// Lets a wrapper be passed wherever the library file type is expected. A null wrapper
		/// converts to null instead of throwing, so optional arguments such as
		/// FindCommonAnscestor's "other" can flow through unchanged.
		/// </summary>
		public static implicit operator com.quavavio.starteam.File(File arg)
		{
			return arg != null ? arg.m_impl : null;
		}

		/// <summary>
		/// The wrapped library object. It is set once in the constructor and never reassigned, so
		/// every call on this instance reaches the same underlying file.
		/// </summary>
		private com.quavavio.starteam.File m_impl = null;

		/// <summary>
		/// Passes the same impl to the base Item, so the base members and the members here act on
		/// one underlying object. A null impl is not rejected here; use Wrap when null is possible.
		/// </summary>
		public File(com.quavavio.starteam.File impl)
			: base(impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Null-preserving factory: a null library file yields a null wrapper rather than a wrapper
		/// around null. FindCommonAnscestor and MergeVersion rely on this to return null when the
		/// library returns null.
		/// </summary>
		public static File Wrap(com.quavavio.starteam.File impl)
		{
			return impl != null ? new File(impl) : null;
		}

		/// <summary>
		/// Creates a new, not yet added file under parentFolder. The Folder argument reaches the
		/// library constructor through Folder's own conversion to the library type.
		/// </summary>
		public File(Folder parentFolder)
			: this(new global::com.quavavio.starteam.File(parentFolder))
		{
		}

		/// <summary>
		/// Return file synchronization status based off of MD5 value.
		/// </summary>
		/// <param name="md5">MD5 value used to compute the sync status</param>
		/// <returns>synchronization status</returns>
		public virtual int GetStatusByMD5(Util.MD5 md5)
		{
			try
			{
				// The status comes back as the library's int code unchanged. No mapping to a .NET
				// enum is done here.
				return m_impl.getStatusByMD5(md5);
			}
			catch (global::java.lang.Throwable t)
			{
				// The cast assumes Wrap always yields a System.Exception. The throw starts a new
				// stack trace at this point.
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Return file synchronization status based off of size and
		/// modification date timestamp.
		/// </summary>
		/// <param name="size">Size in bytes of the file.</param>
		/// <param name="lastModified">last modified date of the file.</param>
		/// <returns>synchronization status</returns>
		public virtual int GetStatusByTime(int size, System.DateTime lastModified)
		{
			try
			{
				// The DateTime is adapted to the library's OLE date type before the call. The same
				// conversion is used by every DateTime parameter in this class, so a round trip
				// through ContentModificationTime and back goes through the same adapter.
				return m_impl.getStatusByTime(size, new Util.OLEDateAdapter(lastModified));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Upgrade any old sync information to new format.  This should only be necessary for
		/// SDKs before October 2006 (7.0) as that release added a new member variable that is
		/// now stored as well.  This causes the next status computing on files to be more accurate
		/// though.
		/// </summary>
		/// <returns>true if refreshInfo() ends up getting called</returns>
		public virtual bool UpgradeSyncInfo()
		{
			try
			{
				// The return value reports whether the library refreshed its cached info, not
				// whether anything was changed on disk.
				return m_impl.upgradeSyncInfo();
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Returns the two-way synchronization status of the local working file to the data in the StarTeam Server.
		/// </summary>
		/// <param name="file">File object representing the path of the local full pathname used to compute status.</param>
		/// <returns>smart synchronization status</returns>
		public virtual int GetSmartStatus(System.IO.FileInfo file)
		{
			try
			{
				// FileAdapter presents the .NET FileInfo as a library file object. Status is
				// computed against this path, not against the item's default working location.
				return m_impl.getSmartStatus(new JSharp.FileAdapter(file));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Returns the two-way synchronization status of the local working file to the data in the StarTeam Server.
		/// </summary>
		/// <param name="file">File object representing the path of the local full pathname used to compute status.</param>
		/// <returns>synchronization status</returns>
		public virtual int GetStatus(System.IO.FileInfo file)
		{
			try
			{
				// The same adapter is used here; unlike SmartStatus, this overload takes an
				// explicit path.
				return m_impl.getStatus(new JSharp.FileAdapter(file));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Update the status information after a merge.
		/// </summary>
		/// <remarks>
		/// This function should be called after successfully merging two versions of the
		/// file together to update the status of information of the file to reflect the merge.
		/// </remarks>
		public virtual void UpdateStatusAfterMerge()
		{
			try
			{
				// Call this only after a merge has succeeded. Calling it earlier would record
				// merged status for content that was never merged.
				m_impl.updateStatusAfterMerge();
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Update the local file status based upon a explicitly supplied signature, size, and timestamp.
		/// </summary>
		/// <remarks>
		/// This function is used to update a local file's sync status  based not on any actual
		/// file, but on the provided MD5 signature, size, and timestamp.  It is particularly useful
		/// when checking the local file out or checking it in.  The status that is computed can
		/// later be determined by a call to getStatus(java.io.File).
		/// <p>
		/// <b>SDK NOTE:</b> This should be used preferentially to any other UpdateStatus calls when
		/// you have the MD5, size and time of the file being updated, but do not actually want the
		/// status computed based on it.  For example, this is the best way to update sync information
		/// after an update of nonlive files- those that have not changed, but the MD5, size, etc 
		/// should still be updated anyway.
		/// <p>
		/// </remarks>
		/// <param name="fileSize">size of the file in bytes</param>
		/// <param name="lastModified">lastmodified date of the file</param>
		/// <param name="signature">MD5 of the file</param>
		public virtual void UpdateStatusInformation(int fileSize, System.DateTime lastModified, Util.MD5 signature)
		{
			try
			{
				// Size is an int, so a file of 2 GiB or more cannot be expressed here. For
				// example, 3,000,000,000 bytes does not fit in an int.
				m_impl.updateStatusInformation(fileSize, new Util.OLEDateAdapter(lastModified), signature);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Update the local file status based upon a explicitly supplied MD5 signature.  
		/// </summary>
		/// <remarks>
		/// This function is used to update a local file's sync status based not on any actual
		/// file, but on the provided MD5 signature.  It is particularly useful when checking the
		/// local file out or checking it in.  The status that is computed can later be determined
		/// by a call to getStatus(java.io.File).
		/// <p>
		/// Use this function instead of <see cref="UpdateStatusInformation"/> when you
		/// don't have legitimate size and time values, but do have an MD5.  You will want this if
		/// you've either merged and computed a new mD5 on a file, or you
		/// </remarks>
		/// <param name="signature">the MD5 signature of the updated file</param>
		public virtual void UpdateStatusFromMD5(Util.MD5 signature)
		{
			try
			{
				// Only the MD5 is supplied; size and time are left to the library.
				m_impl.updateStatusFromMD5(signature);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Update the local file status based upon a explicitly supplied timestamp and size.
		/// </summary>
		/// <remarks>
		/// This function is used to update a local file's sync status based upon an explicit
		/// timestamp and size.
		/// Use this function instead of <see cref="UpdateStatusInformation"/> when you
		/// don't have legitimate MD5 values, but do have timestamps and sizes.
		/// </remarks>
		/// <param name="size">size of the file in bytes</param>
		/// <param name="lastModified">lastmodified date of the file</param>
		public virtual void UpdateStatusFromTime(int size, System.DateTime lastModified)
		{
			try
			{
				// The size has the same int limit as UpdateStatusInformation.
				m_impl.updateStatusFromTime(size, new Util.OLEDateAdapter(lastModified));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Delete the synchronization information cached by the SDK for this file.
		/// </summary>
		/// <remarks>
		/// When this call returns, the status that will be computed is now in the
		/// {@link StatusEvent.idKIND_NOT_IN_VIEW KIND_NOT_IN_VIEW} state as there is
		/// no cached information for the file to be used
		/// </remarks>
		/// <param name="file">File object representing the local full pathname for the file that</param>
		public virtual void DeleteSyncInfo(System.IO.FileInfo file)
		{
			try
			{
				// Only the cached sync record is removed here. Deleting the working file itself is
				// done by DeleteLocalFile.
				m_impl.deleteSyncInfo(new JSharp.FileAdapter(file));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Delete a file's contents and sync info from the local file system and CMF cache.
		/// </summary>
		/// <remarks>
		/// When this call returns, the status that will be computed is one of CHECKED_IN or MERGE,
		/// as there is still cached information for the file to be used.
		/// Note that this function will only delete the file's content/sync info cache if the
		/// file is not checked out at the time of the call and there are no modifications to the
		/// file that require merging/checkin.
		/// We recommend, however, that applications specifically catch this case (using
		/// {@link StatusEvent.KIND_CHECKED_IN KIND_CHECKED_IN} or {@link StatusEvent.KIND_MERGE KIND_MERGE}
		/// from java.lang.File.getSmartStatus(java.io.File).
		/// </remarks>
		/// <param name="file">java.io.File object representing the local full pathname for the file that</param>
		/// <returns>true if stale local file was deleted</returns>
		public virtual bool DeleteLocalFile(System.IO.FileInfo file)
		{
			try
			{
				// A false result is a normal outcome, not an error, for example when the file is
				// checked out or modified. Check the return value rather than relying on an
				// exception.
				return m_impl.deleteLocalFile(new JSharp.FileAdapter(file));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Delete the local working file and associated sync info for this item.
		/// </summary>
		/// <remarks>
		/// If the item will not exist anywhere in the local file system, this function will
		/// remove the item from the StarTeam file/sync cache and delete the local file (if it exists).
		/// This function will be a no-op if the object is checked out, since there is no reason
		/// to remove the local file in this case.
		/// </remarks>
		public virtual void RemoveAndDeleteLocal()
		{
			try
			{
				// According to the comment above, this does nothing when the file is checked out,
				// so no exception signals that case.
				m_impl.removeAndDeleteLocal();
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Find out the types of synchronization between two MD5s.
		/// </summary>
		/// <remarks>
		/// This function will return the type of synchronization requied between two MD5s, given that
		/// there is a third and fourth MD5 that identify the last synchronization
		/// </remarks>
		/// <param name="compareMD5">MD5 that corresponds to how to the user thinks the files are synchronized</param>
		/// <param name="compareSize">size that corresponds to how to the user thinks the files are synchronized</param>
		/// <param name="syncMD5">The previous MD5 of the file last time it was synchronized.</param>
		/// <param name="syncSize">The previous size of the file last time it was synchronized.</param>
		/// <param name="syncTime">The previous timestamp of the file last time it was synchronized.</param>
		/// <returns>new sync information object, or null when the library has none</returns>
		public virtual FileSyncInfo GetFileSyncInfo(Util.MD5 compareMD5, int compareSize, Util.MD5 syncMD5, int syncSize, System.DateTime syncTime)
		{
			try
			{
				// A null result from the library is returned as null; any other result is wrapped.
				var info = m_impl.getFileSyncInfo(compareMD5, compareSize, syncMD5, syncSize, new Util.OLEDateAdapter(syncTime));
				return info != null ? new FileSyncInfoAdapter(info) : null;
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Resynchronize the SDK's notion of what is in the file/sync cache without going to the server.
		/// </summary>
		/// <remarks>
		/// Normally the SDK will take whatever it last knew about a file from a getStatus() command,
		/// create a FileSyncInfo record, and automatically locate the appropriate place in the cache
		/// to place this record (e.g. HFT?CF/?CS).  In team development, many developers will be trying
		/// to use their caches on a single machine.  If there is some sort of cache misses (because of
		/// cache conflicts between developers) the record may end up in a less than appropriate place
		/// in the cache.
		/// <p>
		/// java.lang.File.deleteLocalFile(java.io.File) provides a way to stop the SDK from having a cache miss for
		/// the file entirely.  This function is another way to register in the SDK a FileSyncInfo
		/// record.  Unlike java.lang.File.deleteLocalFile(java.io.File) which registers the status of the file as a
		/// result of java.lang.File.CheckoutByVersion(java.io.File, Integer, Integer, Boolean, Boolean, Boolean), this function uses all relevant information
		/// passed into it so that the status of the file is computed automatically by the SDK.
		/// <p>
		/// This function makes an attempt to determine if the information it is provided is about a
		/// checked in file or checked out file and does the following:
		/// <p>
		/// - Sets the StatusNow that is computed to the same as LastKnownStatus  
		/// - Sets the LocalFileExists to true  
		/// - Uses the signature, size and time parameters to set the Last known signature, size and local timestamp info  
		/// - Sets isModified flag to false  
		/// - Sets the current version on disk to the value of ContentVersion  
		/// - Saves the information either in HFT?CS if the file is not readonly or HFT?CF if it is.  
		/// - If the status rendered from (3) above is statKIND_CHECKED_IN then set the local file size, md5 and local timestamp info.  
		/// <p>
		/// There are cases where this call has no effect, such as when the provided info shows that
		/// LastKnownStatus is one of Status.KIND_UNKNOWN_MISSING or Status.kIND_NOT_IN_VIEW.  In these cases,
		/// this function does nothing.
		/// </remarks>
		/// <param name="compareMD5">MD5 that corresponds to how to the user thinks the files are synchronized</param>
		/// <param name="compareSize">size that corresponds to how to the user thinks the files are synchronized</param>
		/// <param name="syncMD5">The previous MD5 of the file last time it was synchronized.</param>
		/// <param name="syncSize">The previous size of the file last time it was synchronized.</param>
		/// <param name="syncTime">The previous timestamp of the file last time it was synchronized.</param>
		public virtual void ResyncStatus(Util.MD5 compareMD5, int compareSize, Util.MD5 syncMD5, int syncSize, System.DateTime syncTime)
		{
			try
			{
				// The argument order must match GetFileSyncInfo exactly: compare MD5 and size
				// first, then the sync MD5, size and time. Swapping the two MD5s or sizes would
				// record the wrong baseline.
				m_impl.resyncStatus(compareMD5, compareSize, syncMD5, syncSize, new Util.OLEDateAdapter(syncTime));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Updates the MD5 and size for a newly checked-in file.
		/// </summary>
		/// <remarks>
		/// This function is useful for updating the MD5 value and size for a
		/// newly checked-in file without re-computing the status of the file. It
		/// would typically be used after a file was used for a checkin or an
		/// <exception cref="IN_PLACE_CHECKIN">In-Place-Checkin</exception>,
		/// utilizing <see cref="CheckinFrom(System.IO.FileInfo, string, int, bool, bool, bool)"/>.
		/// </remarks>
		/// <param name="eolConversion">
		/// Indicates whether EOL detection is performed in determining the MD5
		/// value of the file.
		/// </param>
		/// <param name="useMD5">
		/// Indicates whether MD5 is used in determining the status of the file.
		/// </param>
		public virtual void UpdateStatus(bool eolConversion, bool useMD5)
		{
			try
			{
				// The MD5 and size are recorded without recomputing the status, so StatusNow may
				// still hold the value from before the checkin.
				m_impl.updateStatus(eolConversion, useMD5);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks out the file view to the specified path
		/// </summary>
		/// <remarks>
		/// Stream passed in must be positioned at the beginning.
		/// </remarks>
		/// <param name="destination">
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// out.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		public virtual void CheckoutToStream(System.IO.Stream destination, int lockStatus, bool eol)
		{
			try
			{
				// The stream adapter writes into the caller's stream, and the stream is not closed
				// here. The caller keeps ownership and disposes it afterwards.
				m_impl.checkoutToStream(new JSharp.OutputStreamAdapter(destination), lockStatus, eol);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks out the file view to the specified path
		/// </summary>
		/// <remarks>
		/// Before calling this function, you should set the description, lock status,
		/// archive format and the storage format as required.
		/// <para>
		/// The checkout destination can be either a absolute or a relative path. The
		/// destination will be relative to the working folder of the file's parent
		/// folder, if absolute path or just the file name is provided.
		/// </para>
		/// </remarks>
		/// <param name="checkoutTo">
		/// File object representing the path to
		/// check the file out to.
		/// </param>
		/// <param name="viewVersion">
		/// Desired version of the file to be checked
		/// out.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to
		/// the time of check-out or use the file's last modified time
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <returns>
		/// Boolean value indicating whether or not a file was actually
		/// checked out as a result of the call.
		/// </returns>
		/// <exception cref="Elrevia.StarTeam.InvalidArgumentException">
		/// checkoutTo  or viewVersion
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		public virtual bool CheckoutByVersion(System.IO.FileInfo checkoutTo, int viewVersion, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// The bool result tells whether a checkout actually happened. False means nothing
				// was written; it is not reported as an error.
				return m_impl.checkoutByVersion(new JSharp.FileAdapter(checkoutTo), viewVersion, lockStatus, timeStampNow, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checkout the given file by label.
		/// </summary>
		/// <param name="checkoutTo">
		/// File object representing the path to checkout to.
		/// </param>
		/// <param name="labelID">
		/// ID of the label to use to find the version of the file to
		/// checkout; -1 indicates to check out the tip.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to the time
		/// of check-out or use the file's last modified time.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <returns>
		/// boolean value indicating whether or not a file was actually
		/// checked out as a result of the call.
		/// </returns>
		/// <exception cref="StarTeamFatalError">
		/// SDK Error
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// No version in repository for specified label.
		/// </exception>
		public virtual bool CheckoutByLabelID(System.IO.FileInfo checkoutTo, int labelID, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// Per the parameter docs, a labelID of -1 selects the tip version rather than a
				// labelled version.
				return m_impl.checkoutByLabelID(new JSharp.FileAdapter(checkoutTo), labelID, lockStatus, timeStampNow, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checkout the given file by date.
		/// </summary>
		/// <param name="checkoutTo">
		/// File object representing the path to checkout to.
		/// </param>
		/// <param name="date">
		/// The OLEDate object set to the desired date of the archive from
		/// which the file should be checked out; <code>null</code> indicates
		/// to check out the tip.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to the time
		/// of check-out or use the file's last modified time.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <returns>
		/// boolean value indicating whether or not a file was actually
		/// checked out as a result of the call.
		/// </returns>
		/// <exception cref="StarTeamFatalError">
		/// SDK Error
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// No corresponding version found at that date
		/// </exception>
		public virtual bool CheckoutByDate(System.IO.FileInfo checkoutTo, System.DateTime date, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// DateTime is a value type and cannot be null. The "null means tip" option
				// described above therefore cannot be expressed through this overload.
				return m_impl.checkoutByDate(new JSharp.FileAdapter(checkoutTo), new Util.OLEDateAdapter(date), lockStatus, timeStampNow, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks out the file view to the specified path
		/// </summary>
		/// <remarks>
		/// This method, along with <see cref="Add"/>, makes usage of the <see cref="InPlaceCheckin">In-Place-CheckIn</see> a bit easier.
		/// <br /><br />
		/// <exception cref="Elrevia.StarTeam.InPlaceCheckin">
		/// In-Place-Checkin
		/// </exception>
		/// <p>
		/// Before calling this function, you should set the description, lock status,
		/// archive format and the storage format as required.
		/// </p>
		/// </remarks>
		/// <param name="checkoutTo">
		/// File representing the path to check the file out to.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to
		/// the time of check-out or use the file's last modified time
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is
		/// checked out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <returns>
		/// CheckOutResult object containing information about the results
		/// of the checkout call.
		/// </returns>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked.
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.InPlaceCheckin">
		/// In-Place-Checkin
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		public virtual CheckOutResult CheckoutToAndReturn(System.IO.FileInfo checkoutTo, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// CheckOutResult.Wrap carries the result back in managed form.
				return CheckOutResult.Wrap(m_impl.checkoutToAndReturn(new JSharp.FileAdapter(checkoutTo), lockStatus, timeStampNow, eol, updateStatus));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks out the file view to the specified path.
		/// </summary>
		/// <param name="checkoutTo">File</param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to the time
		/// of check-out or use the file's last modified time.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked.
		/// </exception>
		public virtual void CheckoutTo(System.IO.FileInfo checkoutTo, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// Unlike CheckoutToAndReturn, this overload discards the detailed result.
				m_impl.checkoutTo(new JSharp.FileAdapter(checkoutTo), lockStatus, timeStampNow, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks out the file.
		/// </summary>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="timeStampNow">
		/// Whether to set the file's modified time to the
		/// time of check-out or use the file's last modified time.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// out.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked.
		/// </exception>
		public virtual void Checkout(int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			try
			{
				// Checks out to the file's default working location. Description, lock and format
				// settings should be set before calling.
				m_impl.checkout(lockStatus, timeStampNow, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks in a file as a new tip revision.
		/// </summary>
		/// <param name="source">
		/// InputStream containing new content.
		/// </param>
		/// <param name="checkinReason">
		/// A string specifying the reason for checking-in
		/// the file.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// Working file or FileStream is undefined.
		/// </exception>
		public virtual void CheckinFromStream(System.IO.Stream source, string checkinReason, int lockStatus, bool eol)
		{
			try
			{
				// The input adapter reads from the caller's stream, and the stream is not closed
				// here. Per the remarks on CheckoutToStream, the stream should be positioned at
				// the start of the content.
				m_impl.checkinFromStream(new JSharp.InputStreamAdapter(source), checkinReason, lockStatus, eol);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks in the file specified to the specified file's parent View.
		/// </summary>
		/// <param name="file">
		/// File object of the file to check in.
		/// </param>
		/// <param name="reason">
		/// A string specifying the reason for checking-in
		/// the file.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="forceCheckin">
		/// This flag will be taken into account when the user
		/// does not hold the lock on the file.  If the flag is true, then it
		/// will remove the lock from the file for the user that has it and
		/// place a lock on it for the checkin.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		/// <returns>
		/// CheckInResult containing information about the results of the
		/// checkin call.
		/// </returns>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked and forceCheckin is false or
		/// lockStatus is ended java.lang.File.IN_PLACE_LOCKED and the
		/// File is locked by someone.
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// Working file is undefined.
		/// </exception>
		public virtual CheckInResult CheckinFromAndReturn(System.IO.FileInfo file, string reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
		{
			try
			{
				// With forceCheckin set, another user's lock is replaced by this checkin's lock.
				return CheckInResult.Wrap(m_impl.checkinFromAndReturn(new JSharp.FileAdapter(file), reason, lockStatus, forceCheckin, eol, updateStatus));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks in a file as a new tip revision.
		/// </summary>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked and forceCheckin is false or
		/// lockStatus is ended java.lang.File.IN_PLACE_LOCKED and the
		/// File is locked by someone.
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// Working file is undefined.
		/// </exception>
		/// <param name="file">
		/// Name of the file to be checked-in.
		/// </param>
		/// <param name="reason">
		/// A string specifying the reason for checking-in the file.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="forceCheckin">
		/// This flag will be taken into account when the user does not hold the
		/// lock on the file.  If the flag is true, then it
		/// will remove the lock from the file for the user that has it and
		/// place a lock on it for the checkin.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <param name="updateStatus">
		/// Will update the status properties of the file in the StarTeam
		/// client object if true, will not if false.
		/// </param>
		public virtual void CheckinFrom(System.IO.FileInfo file, string reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
		{
			try
			{
				// Same checkin as CheckinFromAndReturn, but the result object is discarded.
				m_impl.checkinFrom(new JSharp.FileAdapter(file), reason, lockStatus, forceCheckin, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Checks in a file as a new tip revision.
		/// </summary>
		/// <param name="reason">
		/// A string specifying the reason for checking in the file.
		/// </param>
		/// <param name="lockStatus">
		/// The locked status for the file.
		/// </param>
		/// <param name="forceCheckin">
		/// This flag will be taken into account when the user
		/// does not hold the lock on the file.  If the flag
		/// is true, then it will remove the lock from the file
		/// for the user that has it and place a lock on it
		/// for the checkin.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <param name="updateStatus">
		/// If true, the status of the file will be recomputed and
		/// the local working file will be changed to be read only when
		/// checked in.  Under normal circumstances for SDK users, this
		/// should always be true.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.FileLockedException">
		/// File is already locked and forceCheckin is false or
		/// lockStatus is ended IN_PLACE_LOCKED and the File is locked
		/// by someone.
		/// </exception>
		/// <exception cref="VersionUnknownException">
		/// Working file is undefined.
		/// </exception>
		public virtual void Checkin(string reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
		{
			try
			{
				// Checks in from the default working file. Per the parameter docs, updateStatus
				// should normally be true so the status is recomputed and the working file is made
				// read-only.
				m_impl.checkin(reason, lockStatus, forceCheckin, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Add item from a stream.
		/// </summary>
		/// <param name="stream">
		/// Stream containing the content of the file.
		/// </param>
		/// <param name="fileName">
		/// The file name of the new file.
		/// </param>
		/// <param name="description">
		/// The description of the file.
		/// </param>
		/// <param name="comment">
		/// The comment of the initial revision.
		/// </param>
		/// <param name="lockStatus">
		/// The initial lock status of the new file.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is added.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.DuplicateNameException">
		/// Duplicate file name exception.
		/// </exception>
		public virtual void AddFromStream(System.IO.Stream stream, string fileName, string description, string comment, int lockStatus, bool eol)
		{
			try
			{
				// The stream is read through an adapter and is not closed here. fileName names the
				// new item.
				m_impl.addFromStream(new JSharp.InputStreamAdapter(stream), fileName, description, comment, lockStatus, eol);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Add this item to StarTeam version control and return the result.
		/// </summary>
		/// <param name="file">
		/// Name of the file for which the add is to be performed.
		/// </param>
		/// <param name="name">
		/// The new name for the file.
		/// </param>
		/// <param name="desc">
		/// A string representing a concise description of the file.
		/// </param>
		/// <param name="reason">
		/// Comment about the first revision of the file.
		/// </param>
		/// <param name="lockStatus">
		/// Initial lock status for the file.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <param name="updateStatus">
		/// If true, the status of the file will be recomputed after the add.
		/// </param>
		/// <returns>
		/// AddResult containing information about the results of the add call.
		/// </returns>
		public virtual AddResult AddAndReturn(System.IO.FileInfo file, string name, string desc, string reason, int lockStatus, bool eol, bool updateStatus)
		{
			try
			{
				// Same arguments as Add, but the AddResult is returned instead of discarded.
				return AddResult.Wrap(m_impl.addAndReturn(new JSharp.FileAdapter(file), name, desc, reason, lockStatus, eol, updateStatus));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Add this item to StarTeam version control.
		/// </summary>
		/// <remarks>
		/// Calling this method will cause the file to be sent to the StarTeam
		/// server. All settings should be set prior to making this call. Once,
		/// the file has been committed this object will be updated to reflect the
		/// new current view version and the working file will be flagged as
		/// read-only.
		/// <p>
		/// If the lock status is <code>IN_PLACE_UNLOCKED</code> then the local
		/// file will be locked so that new checkins can be made. If the lock
		/// status is <code>IN_PLACE_LOCKED</code> then the file will be
		/// committed and will remain locked.
		/// <p>
		/// If you add a file that has a local equivalent, by default it will
		/// result in an <see cref="InPlaceCheckin"/>. If you explicitly want the file
		/// treated as a new file that happens to be the same file name as a local
		/// file, call java.lang.File.setLocalFileName(java.lang.String) prior to calling add() expliciltly
		/// passing in the name of the file to be treated as the new file.
		/// <p>
		/// <code>Check-In</code> action is recorded in the history log.
		/// </remarks>
		/// <param name="file">
		/// Name of the file for which the add is to be performed.
		/// </param>
		/// <param name="name">
		/// The new name for the file.
		/// </param>
		/// <param name="desc">
		/// A string representing a concise description of the file.
		/// </param>
		/// <param name="reason">
		/// Comment about the first revision of the file.
		/// </param>
		/// <param name="lockStatus">
		/// Initial lock status for the file.
		/// </param>
		/// <param name="eol">
		/// Perform EOL conversion, if required, on the file when it is checked
		/// in.
		/// </param>
		/// <param name="updateStatus">
		/// If true, the status of the file will be recomputed and
		/// the local working file will be changed to be read only when
		/// added.  Under normal circumstances for SDK users, this
		/// should always be true.
		/// </param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// SDK error
		/// </exception>
		/// <exception cref="Elrevia.StarTeam.DuplicateNameException">
		/// Duplicate file name exception.
		/// </exception>
		public virtual void Add(System.IO.FileInfo file, string name, string desc, string reason, int lockStatus, bool eol, bool updateStatus)
		{
			try
			{
				// If a local file of the same name exists, this becomes an in-place checkin rather
				// than a plain add.
				m_impl.add(new JSharp.FileAdapter(file), name, desc, reason, lockStatus, eol, updateStatus);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// This function converts the StarTeam 3.x and 4.x HFS archive to StarTeam 5.x archive format.
		/// </summary>
		/// <param name="bDeleteOldArchives">boolean value indicating whether to delete the HFS entry and file after conversion</param>
		public virtual void ConvertToNativeIIArchive(bool bDeleteOldArchives)
		{
			try
			{
				// When bDeleteOldArchives is true, the old HFS entry is removed after conversion,
				// so this cannot be undone from here.
				m_impl.convertToNativeIIArchive(bDeleteOldArchives);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Converts from delta to full text, or vice versa, in a vault.
		/// </summary>
		/// <remarks>
		/// If the current storage format is a forward delta, convert it
		/// to a full revision.  If it is a full text, convert it to a
		/// reverse test.
		/// Changes are done without checking the file out to disk and are performed
		/// via a function in the <see cref="Server"/> class.  THIS CALL WILL ONLY WORK
		/// if the archive to be converted is a forward or reverse delta.
		/// </remarks>
		/// <param name="useDeltaStorage">True to use forward or reverse delta.</param>
		/// <param name="compressionLevel">Not used by the SDK</param>
		/// <exception cref="Elrevia.StarTeam.StarTeamFatalError">
		/// A SDK error occured
		/// </exception>
		public virtual void ConvertArchive(bool useDeltaStorage, int compressionLevel)
		{
			try
			{
				// compressionLevel is passed through unchanged even though the docs say it is not
				// used.
				m_impl.convertArchive(useDeltaStorage, compressionLevel);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Rename a file.
		/// </summary>
		/// <remarks>
		/// This methods renames both the remote file (including the
		/// archive) and the local working file. Assumes the file is
		/// un-locked, i.e. checked out exclusively by any user.
		/// </remarks>
		/// <param name="newName">New name for the file, without the path.</param>
		public virtual void Rename(string newName)
		{
			try
			{
				// newName is a bare file name with no path. Both the archive and the local working
				// file are renamed.
				m_impl.rename(newName);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Find common ancestor for this file and another file.
		/// </summary>
		/// <remarks>
		/// This function returns the file version that is the closest common
		/// anscestor, through a recursive binary tree search.
		/// You must be a CLIENT_EX MPX_MERGE-mode user in order to call this function.
		/// </remarks>
		/// <param name="other">Other file to compare to</param>
		/// <returns>returns the common anscestor of the two versions </returns>
		public virtual File FindCommonAnscestor(File other)
		{
			try
			{
				// The implicit operator turns a null "other" into null for the library call. The
				// result is wrapped null-safely.
				return Wrap(m_impl.findCommonAnscestor(other));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Gets the compression level display name.
		/// </summary>
		/// <param name="value">
		/// The value of the compression level.
		/// </param>
		/// <returns>
		/// The display name of the compression level.
		/// </returns>
		public virtual string GetCompressionDisplayName(int value)
		{
			try
			{
				// The four display-name lookups below take a code, usually one from the matching
				// Possible* array, and return its label.
				return m_impl.getCompressionDisplayName(value);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Gets the storage type display name.
		/// </summary>
		/// <remarks>
		/// This method returns the name that should be used for display purposes
		/// in a list of storage types.  If the format does not exist it returns
		/// the empty string.
		/// </remarks>
		/// <param name="value">
		/// The value of the storage type.
		/// </param>
		/// <returns>
		/// The display name of the storage type.
		/// </returns>
		public virtual string GetStorageFormatDisplayName(int value)
		{
			try
			{
				// An unknown storage format yields an empty string, not an exception.
				return m_impl.getStorageFormatDisplayName(value);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Gets the charset display name.
		/// </summary>
		/// <remarks>
		/// This method returns the name that should be used for display purposes
		/// in a list of Character Sets.  If the archive format does not exist it
		/// returns the empty string.
		/// </remarks>
		/// <param name="value">
		/// The value of the charset.
		/// </param>
		/// <returns>
		/// The display name of the charset.
		/// </returns>
		/// <seealso cref="RepositoryFile.CharSetCollection"/>
		public virtual string GetCharsetDisplayName(int value)
		{
			try
			{
				// An unknown charset yields an empty string, not an exception.
				return m_impl.getCharsetDisplayName(value);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Gets the archive format display name
		/// </summary>
		/// <remarks>
		/// This method returns the name that should be used for display purposes
		/// in a list of Archive Formats.  If the archive format does not exist it returns
		/// the empty string
		/// </remarks>
		/// <param name="value">
		/// The value of the archive format.
		/// </param>
		/// <returns>
		/// The display name of the archive format.
		/// </returns>
		/// <seealso cref="File.PossibleArchiveFormat"/>
		public virtual string GetArchiveFormatDisplayName(int value)
		{
			try
			{
				// An unknown archive format yields an empty string, not an exception.
				return m_impl.getArchiveFormatDisplayName(value);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Gets the archive type display name.
		/// </summary>
		/// <remarks>
		/// This method returns the name that should be used for display purposes
		/// in the list of Archive Types. If the archive type does not exist it
		/// returns the empty string.
		/// </remarks>
		/// <param name="value">
		/// The value of the archive type.
		/// </param>
		/// <returns>
		/// The display name of the archive type.
		/// </returns>
		/// <seealso cref="File.PossibleArchiveType"/>
		public virtual string GetArchiveTypeDisplayName(int value)
		{
			try
			{
				// An unknown archive type yields an empty string, not an exception.
				return m_impl.getArchiveTypeDisplayName(value);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Based on file length and timestamp, determine if a local file is in sync or not.
		/// </summary>
		/// <remarks>
		/// This function is very useful for determining if a file is in sync or not when
		/// you need to know but don't want to compute the file's status.  Timestamp-size
		/// determination of file sync status is what StarTeam does in all default situations.
		/// </remarks>
		/// <param name="file">java.io.File object representing the local full pathname for the file that</param>
		/// <param name="syncInfo">FileSyncInfo object representing the syncInfo for the file.</param>
		/// <returns>true if the local file is in sync (by size and timestamp only)</returns>
		public static bool IsInSyncByTime(System.IO.FileInfo file, FileSyncInfo syncInfo)
		{
			try
			{
				// This is a static call on the library class and needs no instance. The check uses
				// size and timestamp only; content is not read.
				return com.quavavio.starteam.File.isInSyncByTime(new JSharp.FileAdapter(file), new FileSyncInfoAdapter(syncInfo));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Based on an MD5 signature, determine if a local file is in sync or not.
		/// </summary>
		/// <remarks>
		/// This function is very useful for determining if a file is in sync or not when
		/// you need to know but don't want to compute the file's status.  MD5 determination of file
		/// sync status is what StarTeam does when files are marked as "Always Check MD5".
		/// </remarks>
		/// <param name="file">java.io.File object representing the local full pathname for the file that</param>
		/// <param name="syncInfo">FileSyncInfo object representing the syncInfo for the file.</param>
		/// <returns>true if the local file is in sync (by MD5 only)</returns>
		public static bool IsInSyncByMD5(System.IO.FileInfo file, FileSyncInfo syncInfo)
		{
			try
			{
				// This check hashes the local file, so it costs more than IsInSyncByTime for large
				// files.
				return com.quavavio.starteam.File.isInSyncByMD5(new JSharp.FileAdapter(file), new FileSyncInfoAdapter(syncInfo));
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Determines whether the file uses StarTeam keywords or not (as specified
		/// in the file format properties).
		/// </summary>
		/// <returns>
		/// A bool value indicating whether the file uses keywords or not.
		/// </returns>
		public bool UsesKeywords
		{
			get
			{
				try
				{
					return m_impl.usesKeywords();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the content modification time of the file from the latest saved version.
		/// </summary>
		/// <returns>
		/// The Date object corresponding to the content modification time.
		/// </returns>
		/// <seealso cref="GetModifiedTime"/>
		/// <seealso cref="SetContentModificationTime"/>
		/// <seealso cref="GetContentVersion"/>
		public System.DateTime ContentModificationTime
		{
			get
			{
				try
				{
					// The library's OLE date is adapted back to a DateTime on every read.
					return new Util.OLEDateAdapter(m_impl.getContentModificationTime());
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
			set
			{
				try
				{
					// The setter uses the same adapter, so read and write share one conversion.
					m_impl.setContentModificationTime(new Util.OLEDateAdapter(value));
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the possible compression levels.
		/// </summary>
		/// <returns>
		/// An int[] containing the possible compression levels.
		/// </returns>
		/// <seealso cref="CompressionCollection"/>
		public int[] PossibleCompression
		{
			get
			{
				try
				{
					// The library array is returned directly; no copy is made here.
					return m_impl.getPossibleCompression();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the global status-cache setting for this file object.
		/// </summary>
		/// <returns>
		/// A bool value indicating whether the current status is known.
		/// </returns>
		public bool StatusKnown
		{
			get
			{
				try
				{
					return m_impl.getStatusKnown();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Option specifying how the file should be stored on the server.
		/// </summary>
		/// <value>
		/// A constant of NATIVE, TEXT or BINARY.
		/// </value>
		public int ArchiveFormat
		{
			get
			{
				try
				{
					return m_impl.getArchiveFormat();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Determines whether a local file exists on disk on the client machine.
		/// </summary>
		/// <value>
		/// A bool value indicating whether the local file exists.
		/// </value>
		public bool LocalFileExists
		{
			get
			{
				try
				{
					return m_impl.getLocalFileExists();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the name of the local working file.
		/// </summary>
		/// <value>
		/// A String containing the name of the local working file.
		/// </value>
		public string LocalName
		{
			get
			{
				try
				{
					return m_impl.getLocalName();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the name of the file on the server's storage media.
		/// </summary>
		/// <remarks>
		/// This method returns the name of the file in the server's repository.
		/// </remarks>
		/// <value>
		/// A String containing the name of the file on the server's storage media.
		/// </value>
		public string ArchiveName
		{
			get
			{
				try
				{
					return m_impl.getArchiveName();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the size in bytes of the local working file.
		/// </summary>
		/// <value>
		/// The size in bytes of the local working file.
		/// </value>
		public int LocalSize
		{
			get
			{
				try
				{
					// Like the int sizes in the status methods, this cannot represent a file of 2
					// GiB or more.
					return m_impl.getLocalSize();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Last STATUS computed on the item
		/// </summary>
		/// <value>
		/// The status code for computed on the item.
		/// </value>
		public int StatusNow
		{
			get
			{
				try
				{
					// This is the last computed status, held by the library. Status below is the
					// cached value; the two can differ.
					return m_impl.getStatusNow();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves whether the file is binary or not.
		/// </summary>
		/// <value>
		/// A bool value indicating whether the file is binary or not.
		/// </value>
		public bool IsBinary
		{
			get
			{
				try
				{
					return m_impl.isBinary();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Codes valid for StorageFormat, returned directly from the library.
		/// </summary>
		public int[] PossibleStorageFormat
		{
			get
			{
				try
				{
					return m_impl.getPossibleStorageFormat();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Determines whether the local file is executable.
		/// </summary>
		/// <remarks>
		/// This method determines whether the local version of the file
		/// is executable on this platform.  Note that this method does
		/// not and cannot return whether the file checked into the StarTeam
		/// repository was executable on its source platform.
		/// </remarks>
		/// <value>
		/// A bool value indicating whether the local working file for this
		/// file object is executable on this platform.
		/// </value>
		public bool LocalFileExecutable
		{
			get
			{
				try
				{
					return m_impl.getLocalFileExecutable();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves a description of the file.
		/// </summary>
		/// <value>
		/// A string containing the description for the file.
		/// </value>
		public string Description
		{
			get
			{
				try
				{
					return m_impl.getDescription();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Get the last known version of the file on the client's disk.
		/// </summary>
		/// <value>
		/// An int value indicating the last know version on the user's disk.
		/// </value>
		public int LastKnownVersionOnDisk
		{
			get
			{
				try
				{
					return m_impl.getLastKnownVersionOnDisk();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Option specifying where the file on the server.
		/// </summary>
		/// <value>
		/// An integer indicating the server option how the file should be saved.
		/// </value>
		public int ArchiveType
		{
			get
			{
				try
				{
					return m_impl.getArchiveType();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Option specifying how the file is to be stored in the
		/// database.
		/// </summary>
		/// <remarks>
		/// More than one storage type flag can be set.
		/// This means that you get Unicode Text with Reverse Delta or
		/// Unicode Text with verse Delta and Eol Conversion.
		/// </remarks>
		/// <value>
		/// The flags indicating how the file should be stored.
		/// </value>
		public int StorageFormat
		{
			get
			{
				try
				{
					return m_impl.getStorageFormat();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
			set
			{
				try
				{
					// The value may combine several storage flags, so set the full combination,
					// not a single flag.
					m_impl.setStorageFormat(value);
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Last CACHED STATUS computed on the item
		/// </summary>
		/// <value>
		/// The cached status code for computed on the item.
		/// </value>
		public int Status
		{
			get
			{
				try
				{
					return m_impl.getStatus();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the possible charset.
		/// </summary>
		/// <value>
		/// An int[] containing the possible charset
		/// </value>
		/// <seealso cref="File.PossibleArchiveFormat"/>
		public int[] PossibleCharset
		{
			get
			{
				try
				{
					return m_impl.getPossibleCharset();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the full name of this file and all reference folders back up to
		/// the view.
		/// </summary>
		public string FullName
		{
			get
			{
				try
				{
					return m_impl.getFullName();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// The MD5 signature of the file on the server.
		/// </summary>
		/// <remarks>
		/// This method returns the MD5 value for the file that exists
		/// in the server's vault.
		/// </remarks>
		public byte[] MD5
		{
			get
			{
				try
				{
					// The library's signed byte array is converted to a .NET byte[] through the
					// adapter, so the values are reinterpreted as unsigned (for example -1 becomes
					// 255).
					return (byte[])new JSharp.SByteArrayAdapter(m_impl.getMD5());
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets a blank list of keywords to be replaced on a file.
		/// </summary>
		/// <returns>
		/// A keyword collection containing default keywords.
		/// </returns>
		public KeywordCollection BlankKeywords
		{
			get
			{
				try
				{
					// Each read builds a new collection wrapper.
					return KeywordCollection.Wrap(m_impl.getBlankKeywords());
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Codes valid for ArchiveType, for use with GetArchiveTypeDisplayName.
		/// </summary>
		public int[] PossibleArchiveType
		{
			get
			{
				try
				{
					return m_impl.getPossibleArchiveType();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Calculate the merge version for this file.
		/// </summary>
		/// <remarks>
		/// This function returns the file version that should be used as the
		/// head version (checked-out version) when reconcile() is called.  You
		/// must be a CLIENT_EX MPX_MERGE-mode user in order to call this function.
		/// </remarks>
		public File MergeVersion
		{
			get
			{
				try
				{
					// This is computed on each access; it is not a stored field. Wrap returns null
					// when the library finds no merge version.
					return Wrap(m_impl.findMergeVersion());
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the compression level.
		/// </summary>
		/// <value>
		/// The value of the compression level.
		/// </value>
		/// <seealso cref="File.PossibleCompression"/>
		/// <seealso cref="File.SetCompression"/>
		public int Compression
		{
			get
			{
				try
				{
					return m_impl.getCompression();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
			set
			{
				try
				{
					m_impl.setCompression(value);
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Determines a file's smart synchronization status.
		/// </summary>
		/// <remarks>
		/// This function calculates whether the local working file in the
		/// default local location is in sync with the StarTeam repository.
		/// </remarks>
		/// <value>
		/// The smart synchronization status.
		/// </value>
		public int SmartStatus
		{
			get
			{
				try
				{
					// Evaluated for the default local location each time it is read.
					return m_impl.getSmartStatus();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// The item's version.
		/// </summary>
		public int VaultVersion
		{
			get
			{
				try
				{
					return m_impl.getVaultVersion();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the time when a file was last written to.
		/// </summary>
		/// <value>
		/// An OLEDate object set to the modified time of the local file.
		/// </value>
		/// <seealso cref="SetLocalTimeStamp"/>
		public System.DateTime LocalTimeStamp
		{
			get
			{
				try
				{
					// Converted from the library's OLE date through the same adapter used
					// elsewhere.
					return new Util.OLEDateAdapter(m_impl.getLocalTimeStamp());
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the charset.
		/// </summary>
		/// <value>
		/// The value of the charset.
		/// </value>
		/// <seealso cref="File.PossibleArchiveFormat"/>
		/// <seealso cref="File.PossibleCharset"/>
		/// <seealso cref="File.ArchiveFormat"/>
		public int Charset
		{
			get
			{
				try
				{
					return m_impl.getCharset();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Item name in the repository. Setting it changes only the property held by the library
		/// object, while Rename acts on the archive and the local file.
		/// </summary>
		public string Name
		{
			get
			{
				try
				{
					return m_impl.getName();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
			set
			{
				try
				{
					m_impl.setName(value);
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the size of the file to be stored on the server.
		/// </summary>
		/// <value>
		/// A int containing the local size in bytes of the file to be stored on
		/// the server.
		/// </value>
		public int Size
		{
			get
			{
				try
				{
					// Like LocalSize, this is an int and cannot hold 2 GiB or more.
					return m_impl.getSize();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// The status of a view, that was computed the last time a file was committed.
		/// </summary>
		/// <value>
		/// The status code that was last computed on the file set to a value
		/// defined in Status.
		/// </value>
		public int LastKnownStatus
		{
			get
			{
				try
				{
					return m_impl.getLastKnownStatus();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Get the latest content version on the server.
		/// </summary>
		/// <remarks>
		/// A file's content version on the server is available through this
		/// method if the view has been refreshed.  The content version is the
		/// view version for the revision that was last used as the source for
		/// a checkin.
		/// </remarks>
		/// <value>
		/// The latest content version from the server for this file.
		/// </value>
		public int ContentVersion
		{
			get
			{
				try
				{
					return m_impl.getContentVersion();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the possible archive format.
		/// </summary>
		/// <value>
		/// An int[] possible archive format.
		/// </value>
		/// <seealso cref="File.PossibleCharset"/>
		public int[] PossibleArchiveFormat
		{
			get
			{
				try
				{
					return m_impl.getPossibleArchiveFormat();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Retrieves the absolute path of the local working file on disk.
		/// </summary>
		/// <value>
		/// A string containing the absolute path of the local working file
		/// on disk.
		/// </value>
		public string LocalPath
		{
			get
			{
				try
				{
					return m_impl.getLocalPath();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Gets the extension from the file.
		/// </summary>
		public string Extension
		{
			get
			{
				try
				{
					return m_impl.getExtension();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}
	}
}
