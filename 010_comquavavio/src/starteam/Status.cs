using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.io;
using java.lang;
using java.util;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{

	/// <summary>  
	/// Status class represents the different values a file or item's status can be
	/// </summary>
	[JavaFlags(0)]
	public class Status
	{
        /// <summary>
        /// Item matches the latest revision recorded in StarTeam.
        /// </summary>
        /// <prototype>public static final int CURRENT =              0;</prototype>
        public const int CURRENT = 0;

        /// <summary>
        /// The item has changed in both the StarTeam version and the local hard disk version since the last update. 
        /// When you check in an item with a merge status, you will get a warning that you will overwrite changes 
        /// made at the server. To avoid overwriting the changes, deselect the files that have a merge status during 
        /// the check-in. If you had checked in the file, you can check it out as editable, compare it to the latest 
        /// revision of the other file, change it as necessary, and check it back in. (This status is valid only for 
        /// items in directories mapped to the StarTeam version of the directory.)
        /// </summary>
        /// <prototype>public static final int MERGE =                1;</prototype>
        public const int MERGE = 1;

        /// <summary>
        /// The item is in the StarTeam file database but has been deleted from its local folder.
        /// </summary>
        /// <prototype>public static final int MISSING =              2;</prototype>
        public const int MISSING = 2;

        /// <summary>
        /// The item in the StarTeam file database has changed since the last update. 
        /// (This status is valid only for items in directories mapped to the StarTeam version of the directory.)
        /// </summary>
        /// <prototype>public static final int MODIFIED =             3;</prototype>
        public const int MODIFIED = 3;

        /// <summary>
        /// The item in the StarTeam file database has changed since the last check-in. 
        /// (This status is valid only for items in directories mapped to the StarTeam version of the directory.)
        /// </summary>
        /// <prototype>public static final int OUTOFDATE =            5;</prototype>
        public const int OUTOFDATE = 5;

        /// <summary>
        /// Item exists only in the local folder and has not been added to StarTeam.
        /// </summary>
        /// <prototype>public static final int NEW =                  4;</prototype>
        public const int NEW = 4;

        /// <summary>
        /// Status has not been determined
        /// </summary>
        /// <prototype>public static final int UNKNOWN =              6;</prototype>
        public const int UNKNOWN = 6;

	   
		/// 
		/// <summary>An empty String</summary>
		/// 
		[JavaFlags(26)]
		private static string EMPTY = "";

		/// 
		/// <summary>Simple dot separator</summary>
		/// 
		[JavaFlags(26)]
		private static string DOT = ".";

		/// one hour represented as a decumal
		private const double ONE_HOUR = 0.041666666666666664;

		/// one second represented as a decimal
		private const double ONE_SECOND = 1.1574074074074073e-05;

		/// hundreth second represented as a decimal
		private const double HUNDRETH_SECOND = 1.1574074074074073e-07;

		/// <summary>Return a String describing the Status found in a given StarTeam file</summary>
		public static string name(int statusValue)
		{
			// Each known code maps to a localized resource string. NEW maps to the "not in view"
			// text.
			switch(statusValue)
			{
				case CURRENT: 
				{
					return Res.getString(ResIDs.STATUS_CURRENT);
				}

				case MODIFIED: 
				{
					return Res.getString(ResIDs.STATUS_MODIFIED);
				}

				case OUTOFDATE: 
				{
					return Res.getString(ResIDs.STATUS_OUT_OF_DATE);
				}

				case MERGE: 
				{
					return Res.getString(ResIDs.STATUS_MERGE);
				}

				case MISSING: 
				{
					return Res.getString(ResIDs.STATUS_MISSING);
				}

				case NEW: 
				{
					return Res.getString(ResIDs.STATUS_NOT_IN_VIEW);
				}

				case UNKNOWN: 
				{
					return Res.getString(ResIDs.STATUS_UNKNOWN);
				}
			}
			// Any code outside 0 to 6 throws IllegalArgumentException instead of returning a name.
			string s = ResIDs.INVALID_STATUS_CODE_FMT;
			object[] invalid_status_code = new object[1];
			invalid_status_code[0] = new java.lang.Integer(statusValue);
			throw new java.lang.IllegalArgumentException(Res.formatKey(s, invalid_status_code));
		}

		/// 
		/// <summary>Constructor, default Status constructor</summary>
		/// 
		private Status()
		{
		}

		/// 
		/// <summary> Determines equality of two time stamps [with a granularity of 100th second] 
		/// to the file system's timestamp.
		/// 
		/// Do the 100th of a second since there could be some fractional
		/// differences between the time returned from the server and the
		/// complete seconds in the Java API's File.
		/// 
		/// </summary>
		/// <param name="double">aTime1 timestamp in double format (seconds)
		/// 
		/// 
		/// </param>
		/// <param name="aTime2">timestamp (file system time) in double format (seconds)
		/// 
		/// 
		/// </param>
		/// <returns> 
		/// 
		/// </returns>
		private static bool sameStatusTimes(double aTime1, double aTime2)
		{
			// handle same to the 100th of second case.
			double diff = java.lang.Math.abs(aTime1 - aTime2);
			// The constants treat times as fractions of a day: 1/24 = 0.04166 (one hour), 1/86400
			// = 1.157e-5 (one second) and 1/8640000 = 1.157e-7 (a hundredth of a second).
			// Differences below a hundredth of a second count as equal.
			if (diff < Status.HUNDRETH_SECOND) return true;

			// necessary for Daylight Savings handling, that can show up even with decimals
			diff = java.lang.Math.abs(java.lang.Math.abs(aTime1-aTime2) - Status.ONE_HOUR);
			// A difference of exactly one hour, within a hundredth of a second, also counts as
			// equal. For example, cached 10:00:00 and local 11:00:00 are treated as the same time.
			if (diff < Status.HUNDRETH_SECOND) return true;

			return false;
		}

		/// 
		/// <summary>Determines whether FileSyncInfo represents the same Starteam server
		/// that provided the tip revision.</summary>
		/// 
		/// <param name="">syncInfo from the local cache
		/// 
		/// 
		/// </param>
		/// <param name="">tipRev revision from the StarTeam server tip
		/// 
		/// 
		/// 
		/// </param>
		/// <returns> true if the syncRepositoryID is the same as the tipRepositoryID,
		/// false otherwise.
		/// </returns>
		private static bool sameServer(FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier revID)
		{
			// Revisions are comparable only when both come from the same repository ID.
			return StringImpl.equals(syncInfo.getRevisionIdentifier().getRepositoryID(), revID.getRepositoryID());
		}

		/// 
		/// <summary> getLastKnownStatus does not check the file system for changes
		/// Instead, the passed cached revision FileSyncInfo
		/// and the passed repository tip are compared for Status.
		/// 
		/// </summary>
		/// <param name="">FileSyncInfo the local cached information
		/// 
		/// 
		/// </param>
		/// <param name="">tipRev the tip of the repository
		/// 
		/// 
		/// </param>
		/// <returns>
		/// </returns>
		[JavaFlags(8)]
		internal static int getLastKnownStatus(FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier tipRev)
		{
			// Missing inputs yield UNKNOWN instead of throwing.
			if (syncInfo == null || tipRev == null)
			{
				return UNKNOWN;
			}

			// must be the same server-- has no meaning across servers.
			if (!sameServer(syncInfo, tipRev))
			{
				// if not same server need to handle by: set status to UNKNOWN 
				return UNKNOWN;
			}

			com.quavavio.starteam.RevisionIdentifier syncRev = syncInfo.getRevisionIdentifier();
			int syncRootID = syncRev.getRootObjectID();
			string syncDot = syncRev.getDotNotation();
			int syncVersion = syncRev.getContentRevision();

			int tipRootID = tipRev.getRootObjectID();
			string tipDot = tipRev.getDotNotation();
			int tipVersion = tipRev.getContentRevision();

			// Only revision identifiers are compared here, and the file system is never read.
			return compare(syncRootID, syncDot, syncVersion, tipRootID, tipDot, tipVersion);
		}

		/// 
		/// <summary>Compare file system timestamps and file sizes to file's cached
		/// values.  This method has accuracy problems since setLastModified( long )
		/// is broken on Windows 95 platforms.
		/// </summary>
		/// <param name="java">io.File file on the file system 
		/// 
		/// 
		/// </param>
		/// <param name="FileSyncInfo">syncInfo cached information for the given file
		/// 
		/// 
		/// </param>
		/// <param name="com">starteam tip revision on server
		/// 
		/// 
		/// </param>
		/// <returns> int which is represented by one of the integers in Status
		/// </returns>
		/// <seealso cref="RevisionIdentifier">
		/// </seealso>
		[JavaThrownExceptions(new string[] {"1;java/io/IOException;"}), JavaFlags(8)]
		internal static int getStatusByTime(java.io.File file, FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier tipRev)
		{
			// Existence is checked first, so a deleted file reports MISSING even when no sync info
			// is cached.
			if (!file.exists())
			{
				return MISSING;
			}

			if (syncInfo == null || tipRev == null)
			{
				return UNKNOWN;
			}

			// must be the same server-- has no meaning across servers.
			if (!sameServer(syncInfo, tipRev))
			{
				// if not same server need to handle by: set status to UNKNOWN 
				return UNKNOWN;
			}

			long localSize = file.length();
			// Both size and time are read now and compared against the cached digest values.
			double localTime = com.quavavio.util.Platform.getFileLastModified(file);
			return getStatusByTime(localSize, localTime, syncInfo, tipRev);
		}

		/// 
		/// <summary>Compare file system timestamps and file sizes to file's cached
		/// values.  This method has accuracy problems since setLastModified( long )
		/// is broken on Windows 95 platforms.
		/// </summary>
		/// <param name="file">on the file system
		/// 
		/// 
		/// </param>
		/// <param name="FileSyncInfo">syncInfo cached information for the given file
		/// 
		/// 
		/// </param>
		/// <param name="com">starteam tip revision on server
		/// 
		/// 
		/// </param>
		/// <returns> int which is represented by one of the integers in Status
		/// </returns>
		/// <seealso cref="RevisionIdentifier">
		/// </seealso>
		[JavaFlags(8)]
		internal static int getStatusByTime(long localSize, double localTime, FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier tipRev)
		{
			if (syncInfo == null || tipRev == null)
			{
				return UNKNOWN;
			}
			// must be the same server-- has no meaning across servers.
			if (!sameServer(syncInfo, tipRev))
			{
				// if not same server need to handle by: set status to UNKNOWN 
				return UNKNOWN;
			}

			// preliminary status yields a base value
			// which if the file has been modified, then some other
			// action will result
			int prelimStatus = getLastKnownStatus(syncInfo, tipRev);
			// UNKNOWN is returned as it is, so a local edit can never turn an unknown result into
			// MODIFIED.
			if (prelimStatus == UNKNOWN)
			{
				return prelimStatus;
			}

			FileDigest fileInfo = syncInfo.getFileDigest();
			long syncSize = fileInfo.getFileSize();
			double syncTime = fileInfo.getFileTime();

			// A size mismatch alone counts as a change. Equal sizes fall back to the time
			// comparison.
			bool fileChanged = hasFileChanged(localSize, localTime, syncSize, syncTime);

			// handle modified states
			return partialStatus(fileChanged, prelimStatus);
		}

		/// 
		/// <summary>Calculates status by obtaining the local file's MD5 message digest from
		/// MD5ify.md5ify( java.io.File ) and compares the MD5 message digest string with the
		/// recorded value stored in the FileSyncInfo attached to the given File.  This
		/// is the most accurate way to determine whether a file has been changed on
		/// the local file system (hard disk).
		/// </summary>
		/// <param name="java">io.File file whose status is desired
		/// 
		/// 
		/// </param>
		/// <param name="FileSyncInfo">syncInfo containing
		/// information about the local file that was cached to a local .properties
		/// file (FileSyncRecords), and that was used to construct a File to be
		/// passed to this method. ex.
		/// <p><CODE> FileSyncInfo syncInfo = (FileSyncInfo)(new StarTeamFile(myView,myFilePath));
		/// </CODE></p>
		/// 
		/// </param>
		/// <returns> File status represented as an char; see the Stauts class
		/// for definitions
		/// </returns>
		/// <seealso cref="FileSyncRecords">
		/// </seealso>
		/// <seealso cref="MD5ify.md5ify">
		/// </seealso>
		[JavaThrownExceptions(new string[] {"1;java/io/IOException;"}), JavaFlags(8)]
		internal static int getStatusByMD5(java.io.File file, FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier tipRev)
		{
			if (!file.exists())
			{
				return MISSING;
			}

			if (syncInfo == null || tipRev == null)
			{
				return UNKNOWN;
			}

			// must be the same server-- has no meaning across servers.
			if (!sameServer(syncInfo, tipRev))
			{
				// if not same server need to handle by: set status to UNKNOWN 
				return UNKNOWN;
			}

			
			// The whole file is read to compute its digest. This costs more than the size and time
			// check but does not depend on timestamps.
			MD5 localMD5 = new MD5();
			localMD5.computeFileMD5(file);
			return getStatusByMD5(localMD5, syncInfo, tipRev);
		}

		/// 
		/// <summary>Calculates status by obtaining the local file's MD5 message digest from
		/// MD5ify.md5ify( java.io.File ) and compares the MD5 message digest string with the
		/// recorded value stored in the FileSyncInfo attached to the given File.  This
		/// is the most accurate way to determine whether a file has been changed on
		/// the local file system (hard disk).
		/// </summary>
		/// <param name="file">File whose status is desired
		/// 
		/// 
		/// </param>
		/// <param name="FileSyncInfo">syncInfo containing
		/// 
		/// ex:
		/// information about the local file that was cached to a local .properties
		/// file (FileSyncRecords), and that was used to construct a File to be
		/// passed to this method.
		/// 
		/// </param>
		/// <returns> File status represented as an char; see the Status class
		/// for definitions
		/// </returns>
		/// <seealso cref="FileSyncRecords.addEntry(FileSyncRecord)">
		/// </seealso>
		/// <seealso cref="com.quavavio.util.MD5">
		/// </seealso>
		[JavaFlags(8)]
		internal static int getStatusByMD5(MD5 localMD5, FileSyncInfo syncInfo, com.quavavio.starteam.RevisionIdentifier tipRev)
		{
			// handle special cases
			if (syncInfo == null || tipRev == null)
			{
				return UNKNOWN;
			}
			// must be the same server-- has no meaning across servers.
			if (!sameServer(syncInfo, tipRev))
			{
				// if not same server need to handle by: set status to UNKNOWN 
				return UNKNOWN;
			}

			// preliminary status yields a base value
			// which if the file has been modified, then some other
			// action will result
			int prelimStatus = getLastKnownStatus(syncInfo, tipRev);
			if (prelimStatus == UNKNOWN)
			{
				return prelimStatus;
			}

			FileDigest fileInfo = syncInfo.getFileDigest();
			MD5 syncMD5 = fileInfo.getFileMD5();

			// Any difference in digest counts as a change, whatever the size or time.
			bool fileChanged = hasFileChanged(localMD5, syncMD5);

			// handle modified states
			return partialStatus(fileChanged, prelimStatus);
			
		}

		/// 
		/// <summary>Computes status from the results of whether a file has changed and a
		/// preliminary status that was computed first.</summary>
		/// 
		/// <remarks> This method assumes local status will be one of
		/// CURRENT, MODIFIED, OUTOFDATE, MERGE or MISSING at this point since
		/// getLastKnownStatus( ... ) returns early if UNKNOWN or NEW is returned.
		/// The method could later be changed for just asserts that
		/// the prelimStatus is one of CURRENT, OUTOFDATE, MERGE, or MODIFIED
		/// and MISSING.
		/// </remarks>
		/// <param name="boolean">fileChanged whether the file has changed since its cached values
		/// 
		/// 
		/// </param>
		/// <param name="prelimStatus">Status computed from the getLastKnownStatus() call
		/// 
		/// 
		/// </param>
		/// <returns> Status
		/// </returns>
		private static int partialStatus(bool fileChanged, int prelimStatus)
		{
			// if file has NOT been modified return prelimStatus
			if (!fileChanged)
			{
				// An unchanged file keeps the status derived from revisions alone.
				return prelimStatus;
			}

			// file HAS been modified
			switch(prelimStatus)
			{
				// The mapping for a local change is: CURRENT becomes MODIFIED, MODIFIED stays
				// MODIFIED, OUTOFDATE becomes MERGE and MERGE stays MERGE.
				case CURRENT: 
				{
					return MODIFIED;
				}

				case MODIFIED: 
				{
					return MODIFIED;
				}

				case OUTOFDATE: 
				{
					return MERGE;
				}

				case MERGE: 
				{
					return MERGE;
				}
			}

			// Any other preliminary value, such as MISSING or NEW, maps to UNKNOWN when the file
			// has changed.
			return UNKNOWN;
		}

		/// 
		/// <summary> hasFileChanged -> time and size must match.. if both match then the
		/// file has not changed.  If either mismatch then the file has changed from
		/// the cached values.
		/// 
		/// </summary>
		/// <param name="">long local file's size
		/// 
		/// 
		/// </param>
		/// <param name="">long local file's last modified time
		/// 
		/// 
		/// </param>
		/// <param name="">FileSyncInfo cached information
		/// 
		/// 
		/// 
		/// </param>
		/// <returns> 
		/// </returns>
		[JavaFlags(8)]
		internal static bool hasFileChanged(long localSize, double localTime, long syncSize, double syncTime)
		{
			// The name is inverted in use: this method returns false when the times match.
			bool NOT_CHANGED = true;

			// size comparison
			if (localSize != syncSize)
			{
				return true;
			}

			// times compare
			return sameStatusTimes( localTime, syncTime ) ? ! NOT_CHANGED : NOT_CHANGED;
		}

		/// <summary>
		/// NOTE: 
		///  Comparing the complete MD5s for equality is expensive.
		/// </summary>
		[JavaFlags(8)]
		internal static bool hasFileChanged(MD5 localMD5, MD5 syncMD5)
		{
			bool NOT_CHANGED = true;
			// This relies on MD5.Equals comparing digest contents.
			return localMD5.Equals( syncMD5 ) ? ! NOT_CHANGED : NOT_CHANGED;
		}
		
		/// 
		/// <summary>Prototype method that compares base-128 numbers</summary>
		/// 
		/// <param name="int">syncRootID
		/// 
		/// 
		/// </param>
		/// <param name="String">syncDotNote
		/// 
		/// 
		/// </param>
		/// <param name="int">syncContentVersion
		/// 
		/// 
		/// </param>
		/// <param name="int">tipVersion
		/// 
		/// 
		/// </param>
		/// <returns> CURRENT, MERGE, MODIFIED, OUTOFDATE or UNKNOWN
		/// </returns>
		private static int compare(int syncRootID, string syncDotNote, int syncContentVersion, int tipRootID, string tipDotNote, int tipContentVersion)
		{
			// simple case:  the "root object id" (number in the filename = root object id)
			// are different indicates these are different _physical_ files

			if (syncRootID != tipRootID)
			{
				// Different root object IDs mean different physical files, so no status can be
				// derived.
				return UNKNOWN;
			}

			//   0    =     everything matches (both formatting and version(s))
			//   1    =     root matches, but something in or below a branch mismatches
			//   5    =     sync pathToRoot exist on ancestor path of the tip
			//   3    =     sync pathToRoot (including version) is on a child branch of the tip.

			int s = compare(syncDotNote, tipDotNote);

			// CURRENT and MERGE from the dot notation are final whatever the content versions are.
			if (s == Status.CURRENT || s == Status.MERGE)
			{
				return s;
			}

			if ( s == Status.MODIFIED || s == Status.OUTOFDATE ) 
			{
				// if they're on exactly the same version, switch s to CURRENT
				// else if they're on the same path to the root, but different versions, leave as is
				if (syncContentVersion == tipContentVersion)
				{
					return Status.CURRENT;
				}
				return s;
			}

			// compareBranch returns only the four statuses tested above, so reaching this point
			// reports an internal error.
			com.quavavio.util.Assert.internalError("Status.compare(), s=" + s + ", sync=" + syncDotNote + ", tip=" + tipDotNote);
			return UNKNOWN;
		}

		/// 
		/// <summary>Simple answer to the question:  does our pathToRoot exist on
		/// the tip revision's pathToRoot?
		/// </summary>
		/// <param name="String">syncDotNotation
		/// <param name="String">tipDotNotation
		/// <returns> 
		/// </returns>
		[JavaFlags(8)]
		internal static bool getSyncOnPathToRoot(string syncDotNotation, string tipDotNotation)
		{
			// 0 and 5 indicate path occurs on the tip's path to the root
			int status = Status.compare(syncDotNotation, tipDotNotation);
			// CURRENT means the sync revision is the tip. OUTOFDATE means it is an ancestor on the
			// tip's path.
			switch(status)
			{
				case OUTOFDATE: 
				{
					return true;
				}

				case CURRENT: 
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Compare the sync and tip dot notations</summary>
		/// <param name="sync">sync dot notation
		/// </param>
		/// <param name="tip">tip dot notation
		/// </param>
		/// <returns> CURRENT, MERGE, MODIFIED or OUTOFDATE
		/// </returns>
		[JavaFlags(8)]
		internal static int compare(string sync, string tip)
		{
			StringTokenizer syncToks = new StringTokenizer(sync, DOT);
			StringTokenizer tipToks = new StringTokenizer(tip, DOT);
			return compareBranch(syncToks, tipToks);
		}

		/// 
		/// <summary>Compute the status of sync by comparing its version number with that
		/// of the tip when both have the same number of tokens in their dot notation
		/// and that those leading tokens are the same.</summary>
		/// 
		/// <remarks>  Recall the version tokens are the odd tokens of the dot notation. They
		/// represent an alternating sequence of stream indicator / version number pairs.
		/// This method assumes that the tokenizers have already been read past the
		/// stream indicator.
		/// </remarks>
		/// <param name="sync">The tokenizer whose status is to be computed
		/// </param>
		/// <param name="tip">The tokenizer containing the same number of tokens as sync
		/// whose version number is being compared to that of sync.
		/// </param>
		/// <returns> FileStatus.CURRENT, MERGE, MODIFIED, or OUTOFDATE
		/// </returns>
		private static int compareVersion(StringTokenizer syncToks, StringTokenizer tipToks)
		{

			string sync = syncToks.nextToken();
			string tip = tipToks.nextToken();

			// if the dot notation portions match then move onto the next set
			if (StringImpl.equals(sync, tip))
			{
				return compareBranch(syncToks, tipToks);
			}

			// else if the dot notation portions don't match
			// determine which one is higher and return appropriate status
			int syncNum = java.lang.Integer.parseInt(sync);
			int tipNum = java.lang.Integer.parseInt(tip);

			// Versions are compared as decimal integers, so "10" is higher than "9" even though
			// "10" sorts lower as text.
			if (tipNum > syncNum)
			{
				if (syncToks.hasMoreTokens()) // app type dot notations have more tokens
				{
					return Status.MERGE;
				}
				return Status.OUTOFDATE;
			}
			// "else": lower versions in base 128 indicate CURRENT FORMAT, but merge with latest version on this branch.
		
			if (tipToks.hasMoreTokens())	// app type dot notations have more tokens
			{
				return Status.MERGE;
			}
			return Status.MODIFIED;
		}

		/// 
		/// <summary> </summary>
		/// <param name="StringTokenizer">syncToks tokenized representation of sync's dot notation
		/// <param name="StringTokenizer">tipToks tokenized representation of tip's dot notation
		/// 
		/// </param>
		/// <returns> FileStatus.OUTOFDATE, MERGE, MODIFIED, or CURRENT
		/// </returns>
		private static int compareBranch(StringTokenizer syncToks, StringTokenizer tipToks)
		{
			// common case: sync is not a tag for a specific version
			if (syncToks.hasMoreTokens())
			{
				if (tipToks.hasMoreTokens())
				{
					// may have current base number match, but 
					// need to check "upper part" of dot notation for alpha state detection.
					string sync = syncToks.nextToken();
					string tip = tipToks.nextToken();
					// if numbers are the same, then get next "set" of tokens
					// to be compared
					if (StringImpl.equals(sync, tip))
					{

						return compareVersion(syncToks, tipToks);

					}
					// sync and tip have the same number of tokens, and those leading 
					// tokens are not the same, sync is on a branch for modification purposes
					return Status.MERGE;
				}
				// sync branch is longer than tip branch
				return Status.MODIFIED;
			}

			// sync branch is shorter than tip branch, tip version is higher
			if (tipToks.hasMoreTokens())
			{
				return Status.OUTOFDATE;
			}

			// sync matches exactly
			return Status.CURRENT;
		}

		/// <summary>Find the number common to both branches</summary>
		/// <param name="">sync the sync dot-notation
		/// <param name="">tip the tip revision dot-notation
		/// The two Strings in q:dotnotation must have the same root rid(s)
		/// for a single common ancestor to exist.
		/// </param>
		/// <returns> The common ancestor DotNotation.  Zero length
		/// string or empty string indicates no common ancestor.
		/// </returns>
		[JavaFlags(8)]
		internal static string findCommonAncestor(string sync, string tip)
		{
			StringTokenizer syncToks = new StringTokenizer(sync, DOT);
			StringTokenizer tipToks = new StringTokenizer(tip, DOT);
			return findBranch("",syncToks, tipToks);
		}

		/// <summary>A specialized version of compareVersion which returns a string.</summary>
		/// <param name="syncToks">sync tokens
		/// </param>
		/// <param name="tipToks">tip tokens
		/// </param>
		/// <returns> DotNotation
		/// </returns>
		private static string findVersion(string branch, StringTokenizer syncToks, StringTokenizer tipToks)
		{
			string sync = syncToks.nextToken();
			string tip = tipToks.nextToken();
			// if the dot notation portions match then move onto the next set
			if (StringImpl.equals(sync, tip))	
			{
				// Equal versions are kept and the search goes one branch deeper. The "." prefix is
				// returned only if the deeper level matches.
				return new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(branch).append(DOT).ToString()).append(sync).ToString()).append(findBranch(DOT,syncToks, tipToks)).ToString();
			}
			// else if the dot notation portions don't match
			// determine which one is higher and return appropriate status
			int syncNum = java.lang.Integer.parseInt(sync);
			int tipNum = java.lang.Integer.parseInt(tip);

			// The lower version of the two is the common point. Here that is the sync version.
			if (tipNum > syncNum)
			{
				// higher is on the tip branch which isn't a branch that preceds Sync
				return new StringBuffer().append(new StringBuffer().append(branch).append(DOT).ToString()).append(sync).ToString();
			}
			// "else": lower versions in base 128 indicate CURRENT FORMAT, but merge with latest version on this branch.
			// tip is on a higher (in numbers) branch
			return new StringBuffer().append(new StringBuffer().append(branch).append(DOT).ToString()).append(tip).ToString();
		}

		private static string findBranch(string sofar, StringTokenizer syncToks, StringTokenizer tipToks)
		{
			// if the tokens match on the first set
			if (syncToks.hasMoreTokens() && tipToks.hasMoreTokens())
			{
				// Both tokenizers are consumed together, so they stay aligned at each branch and
				// version pair.
				string token = syncToks.nextToken();
				string tipToken = tipToks.nextToken();

				// A mismatching branch token ends the search. Any prefix already built in the
				// caller is kept.
				if (StringImpl.equals(token, tipToken))	// on the same branch.
				{
					return new StringBuffer().append(sofar).append(findVersion(token, syncToks, tipToks)).ToString();
				}
			}

			// undefined; sync and tip are on completely separate branches
			return EMPTY;
		}

		[JavaThrownExceptions(new string[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
