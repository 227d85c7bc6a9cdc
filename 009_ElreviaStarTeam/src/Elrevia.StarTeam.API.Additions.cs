/*
 * Declares only interfaces: file digests (MD5, time, size) paired with revision identifiers as
 * sync info, a security model where securables and containers each expose a parent container and
 * permission checks, keyword expansion, and session identity.
 */
using System;
namespace Elrevia.StarTeam
{
	public interface FileDigest
	{
		Util.MD5 FileMD5
		{
			get;
			set;
		}
		double FileTime
		{
			get;
			set;
		}
		Int64 FileSize
		{
			get;
			set;
		}
	}
	public interface FileSyncInfo
	{
		FileDigest FileDigest { get; }
		RevisionIdentifier RevisionIdentifier { get; }
	}
public interface ISecurable
	{
		bool HasPermission( int permissions );
		Type Type { get; }
		ISecurableContainer ParentContainer { get; }
		ACL ACL { get; set; }
	}
	public interface ISecurableContainer
	{
		/// <summary>
		/// Unlike ISecurable.HasPermission, this check takes a type name, matching the per-type
		/// container-level ACL getter and setter below.
		/// </summary>
		bool HasPermission( int permissions, String typeName );
		void SetContainerLevelACL( ACL acl, String typeName );
		ACL GetContainerLevelACL( String typeName );
		ISecurableContainer ParentContainer { get; }
	}
	public interface ISecurableObject : ISecurable
	{
		void AcquireOwnership();
		int Owner { get; }
	}
	public interface Keyword
	{
		String Expand( String linePrefix, String eol, bool expand );
		/// <summary>
		/// endPos is an int array, so an implementation can report where a match ends through it as
		/// well as the bool result.
		/// </summary>
		bool Matches( String line, int start, int[] endPos );
		bool IsMultiLine { get; }
		String XMLString { get; }
		String Name { get; }
		bool StopExpanding { get; }
		String Value { get; }
	}
	public interface RevisionIdentifier
	{
		int RootObjectID { get; set; }
		String RepositoryID { get; }
		int RevisionNumber { get; set; }
		int ContentRevision { get; set; }
		int ObjectID { get; set; }
		String DotNotation { get; set; }
	}
	public interface ServerSession
	{
		int UserID { get; }
		Util.GUID ID { get; }
	}
}
