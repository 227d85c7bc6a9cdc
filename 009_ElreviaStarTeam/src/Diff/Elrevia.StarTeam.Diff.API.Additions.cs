/*
 * Declares only interfaces for diffing: a Differ compares two Sequence instances and returns an
 * EditList, and byte and char sequences give indexed reads with a length.
 */
using System;
namespace Elrevia.StarTeam.Diff
{
	public interface ByteSequence
	{
		byte ByteAt( int n );
		int Length { get; }
	}
	public interface CharSequence
	{
		Char CharAt( int n );
		int Length { get; }
	}
	public interface ColumnMask
	{
		int SkipBy( int column, CharSequence sequence );
	}
	public interface DiffCompare
	{
		bool EqualObjects( Object source, Object target );
		int HashObject( Object _object );
	}
	public interface Differ
	{
		/// <summary>
		/// The compare argument supplies the equality and hashing applied to sequence elements.
		/// </summary>
		EditList Diff( Sequence source, Sequence target, DiffCompare compare );
	}
	public interface Sequence
	{
		bool Add( Object o );
		int Size { get; }
		Object this[ int index] { get; }
	}
}
