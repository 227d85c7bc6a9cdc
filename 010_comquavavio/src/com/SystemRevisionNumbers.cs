/*
 * Keeps static tables of the protocol revision numbers this client knows. Each revision has a
 * release label, and revisions from 100 up also have a dotted command API string. The static
 * initializer fills the tables through addRevision, which also tracks the highest revision.
 * Callers use the tables to list supported revisions, from the oldest (80) up to that maximum, and
 * to compare a server's revision and API string with a required level. API strings are matched
 * token by token by findBranch and findVersion, which alternate between tokens that must be equal
 * and tokens where the lower number wins.
 */
using com.ms.vjsharp.cor;

namespace com
{
	namespace quavavio
	{
		namespace starteam
		{
			namespace vts
			{
				namespace comm
				{
					public class SystemRevisionNumbers
					{
						private static System.String m_RevisionString;
						private static short m_nRevisionNumber;
						[JavaFlags(0x1A)] private static java.util.Hashtable m_revinfo;
						[JavaFlags(0x1A)] private static java.util.Hashtable m_apirevinfo;
						private static short m_oldestSupported;
						private static short m_maxRevision;
						
						/// <summary>
						/// Several names share one number: 68, 72 and 80 each have two. Such names
						/// mean the same revision, and the table holds one description per number.
						/// </summary>
						public const short REV_42 = 63;
						public const short REV_SECURE_COMMANDS = 66;
						public const short REV_PORTABLE_VTS = 67;
						public const short REV_SHUTDOWN_SUPPORTED = 68;
						public const short REV_IDARRAY_STREAMED_AS_INTARRAY = 68;
						public const short REV_MOVE_FOLDER_DELETE_ABANDONS_VIEWS = 69;
						public const short REV_SHARE_FLAGS_ADDED = 71;
						public const short REV_PROTOCOL_TCPIPXML_SUPPORTED = 72;
						public const short REV_FALCON_ADDED_CLIENT_PROPS = 72;
						public const short REV_SERVER_LICENSE_INFO_SUPPORTED = 73;
						public const short REV_GET_SERVER_LOCK = 76;
						public const short REV_REPLICATION_SUPPORT = 79;
						public const short REV_CLIENT_STATUS = 80;
						public const short REV_FIRST_5_2_BUILD = 80;
						public const short REV_CORRECTED_REF_MODIFIED_TIME = 82;
						public const short REV_MODIFIED_CREATE_LINK = 83;
						public const short REV_CONCURRENT_LICENSES_SUPPORTED = 84;
						public const short REV_FORWARD_COMPATIBILITY = 100;
						
						/// <summary>
						/// Private constructor; only static members are used.
						/// </summary>
						private SystemRevisionNumbers():base()
						{
						}
						
						/// <summary>  Returns the description of a given revision number, null if it does not 
						/// exist.
						/// </summary>
						[System.Obsolete] public static System.String getRevisionName(short rev)
						{
							// Any revision from 100 up gets this label without a lookup. Below
							// 100, an unregistered number such as 70 yields null.
							if (rev >= 100)
								return "5.3+";
							
							System.Object name = (System.Object) m_revinfo.get(new java.lang.Short(rev));
							if (name == null)
								return null;
							else
								return (System.String) name;
						}
						
						/// <param name="rev">The revision</param>
						private static void  oldestSupportedRevision(short rev)
						{
							m_oldestSupported = rev;
						}
						
						/// <param name="val">The revision</param>
						/// <param name="desc">The description</param>
						private static void  addRevision(short val, System.String desc)
						{
							addRevision(val, desc, null);
						}
						
						private static void  addRevision(short val, System.String desc, System.String maxAPI)
						{
							// A revision without an API string is refused from 100 up, because
							// chooseAPIRevision looks one up for the revision it is given.
							if (maxAPI != null)
								m_apirevinfo.put(new java.lang.Short(val), maxAPI);
							else if (val >= 100)
								com.quavavio.util.Assert.internalError("SystemRevisionNubmers.addRevision()");
							
							m_revinfo.put(new java.lang.Short(val), desc);
							
							// m_maxRevision only grows, so the order of registration does not
							// matter.
							if (val > m_maxRevision)
								m_maxRevision = val;
						}
						
						public static short[] getSupportedRevs()
						{
							// Lists every number from the maximum down to the oldest, registered
							// or not. With the table shown, 100 down to 80 gives 21 entries,
							// including 85 to 99, which have no description. If the oldest
							// exceeded the maximum, the count would be negative and the explicit
							// throw would fire.
							int count = m_maxRevision - m_oldestSupported + 1;
							
							int tmp1 = count;
							if (tmp1 < 0)
								throw new java.lang.NegativeArraySizeException();
							short[] revs = new short[tmp1];
							for (int i = 0; i < count; i++)
								revs[i] = (short) (m_maxRevision - i);
							
							return revs;
						}
						
						public static bool isClientManagedStatus(short nRevisionLevel)
						{
							return nRevisionLevel >= SystemRevisionNumbers.REV_CLIENT_STATUS?true:false;
						}
						
						[JavaFlags(0x8)] internal static bool supportsSingleBlockFileStreaming(short nRevisionLevel, System.String strAPILevel)
						{
							// True for server revisions above 100, or exactly 100 with an API
							// string at 1.7 or later on the same branch. For example, "1.19"
							// passes and "1.5" does not.
							return equalOrGreater(nRevisionLevel, strAPILevel, SystemRevisionNumbers.REV_FORWARD_COMPATIBILITY, "1.7");
						}
						
						public static bool equalOrGreater(short serverRev, System.String serverDot, short revisionLevel, System.String dotRevision)
						{
							if (serverRev > revisionLevel)
								return true;
							
							return (serverRev == revisionLevel && isSameOrAncestor(dotRevision, serverDot));
						}
						
						private static bool isSameOrAncestor(System.String testRev, System.String serverRev)
						{
							System.String prefix = findCommonAncestor(testRev, serverRev);
							// testRev counts as an ancestor when the common ancestor comes back
							// equal to it. "1.7" against "1.19" yields "1.7", so true; against
							// "1.5" yields "1.5", so false.
							return prefix.Equals(testRev);
						}
						
						/// <summary> Attempts to find the API revision that client of the instantiated type would use when
						/// connected to a server of a given revision.
						/// </summary>
						[JavaFlags(0x8)] internal static System.String chooseAPIRevision(short globalRevision, System.String serverLastAPI)
						{
							// Only revisions registered with an API string have an entry here, and
							// in this table that is revision 100 alone.
							System.String syncAPI = (System.String) m_apirevinfo.get(new java.lang.Short(globalRevision));
							if (syncAPI == null)
								com.quavavio.util.Assert.internalError("SystemRevisionNumbers.chooseAPIRevision()");
							
							// Gives the lower of the two API levels on their shared branch. For
							// client "1.19", server "1.25" gives "1.19" and server "1.12" gives
							// "1.12".
							return findCommonAncestor(syncAPI, serverLastAPI);
						}
						
						private static System.String findCommonAncestor(System.String sync, System.String tip)
						{
							System.String prefix = "";
							
							java.util.StringTokenizer syncToks = new java.util.StringTokenizer(sync, ".");
							java.util.StringTokenizer tipToks = new java.util.StringTokenizer(tip, ".");
							
							return findBranch(prefix, syncToks, tipToks);
						}
						
						/// <summary>
						/// Handles a version token. Equal tokens are kept, and matching goes on
						/// with the next branch token; differing tokens end the walk with the
						/// numerically smaller one. parseInt throws NumberFormatException when
						/// differing tokens are not numeric.
						/// </summary>
						private static System.String findVersion(System.String branch, java.util.StringTokenizer syncToks, java.util.StringTokenizer tipToks)
						{
							// A string that ends here ("1" against "1.19") has the branch itself
							// as the common ancestor.
							if (!syncToks.hasMoreTokens() || !tipToks.hasMoreTokens())
								return branch;
							
							System.String syncBranch = syncToks.nextToken();
							System.String tipBranch = tipToks.nextToken();
							
							if (syncBranch.Equals(tipBranch))
							{
								// Recurse
								return branch + "." + syncBranch + findBranch(".", syncToks, tipToks);
							}
							else
							{
								int syncBranchVal = java.lang.Integer.parseInt(syncBranch);
								int tipBranchVal = java.lang.Integer.parseInt(tipBranch);
								
								// The comparison is numeric: for "7" against "19", 19 > 7, so "7"
								// is kept.
								if (tipBranchVal > syncBranchVal)
								{
									return branch + "." + syncBranch;
								}
							}
							
							return branch + "." + tipBranch;
						}
						
						private static System.String findBranch(System.String sofar, java.util.StringTokenizer syncToks, java.util.StringTokenizer tipToks)
						{
							if (syncToks.hasMoreTokens() && tipToks.hasMoreTokens())
							{
								System.String syncBranch = syncToks.nextToken();
								System.String tipBranch = tipToks.nextToken();
								
								if (syncBranch.Equals(tipBranch))
								{
									// Recurse
									return sofar + findVersion(syncBranch, syncToks, tipToks);
								}
							}
							
							return "";
						}
						static SystemRevisionNumbers()
						{
							{
								m_RevisionString = com.quavavio.starteam.BuildNumber.getBuildString();
								m_nRevisionNumber = -1;
								m_revinfo = new java.util.Hashtable(15);
								m_apirevinfo = new java.util.Hashtable(17);
								// The oldest supported revision is set here directly;
								// getSupportedRevs starts its list from it.
								m_oldestSupported = 80;
								// Starts at 0 and rises to 100 as the table below is registered.
								m_maxRevision = 0;
							}
							// The revision table: each protocol revision this client speaks, with
							// the release it first came with; from REV_FORWARD_COMPATIBILITY on the
							// newest command API revision is given too (the highest one the
							// commands test for).
							addRevision(REV_42, "4.2");
							addRevision(REV_SECURE_COMMANDS, "4.2");
							addRevision(REV_PORTABLE_VTS, "4.2");
							addRevision(REV_SHUTDOWN_SUPPORTED, "4.2");
							addRevision(REV_MOVE_FOLDER_DELETE_ABANDONS_VIEWS, "5.0");
							addRevision(REV_SHARE_FLAGS_ADDED, "5.0");
							addRevision(REV_PROTOCOL_TCPIPXML_SUPPORTED, "5.1");
							addRevision(REV_SERVER_LICENSE_INFO_SUPPORTED, "5.1");
							addRevision(REV_GET_SERVER_LOCK, "5.1");
							addRevision(REV_REPLICATION_SUPPORT, "5.1");
							addRevision(REV_FIRST_5_2_BUILD, "5.2");
							addRevision((short) 81, "5.2");
							addRevision(REV_CORRECTED_REF_MODIFIED_TIME, "5.2");
							addRevision(REV_MODIFIED_CREATE_LINK, "5.2");
							addRevision(REV_CONCURRENT_LICENSES_SUPPORTED, "5.2");
							// The only entry with an API string; "1.19" is where chooseAPIRevision
							// starts its comparison.
							addRevision(REV_FORWARD_COMPATIBILITY, "5.3+", "1.19");
						}
					}
				}
			}
		}
	}
}
