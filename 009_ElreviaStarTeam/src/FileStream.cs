/*
 * Wraps a library file stream object and adds two static MD5 helpers. The helpers take a .NET
 * FileInfo, adapt it for the library and rethrow library exceptions as wrapped .NET exceptions.
 * Text, equality and hashing all delegate to the wrapped object.
 */
using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
using Elrevia.StarTeam.Util;

namespace Elrevia.StarTeam
{
public class FileStream : IWrapper
{
	static FileStream()
	{
		// Runs SDKWrapper.Init once, before the first instance is created or any static member is
		// used.
		SDKWrapper.Init();
	}


	internal FileStream(global::com.quavavio.starteam.FileStream impl)
	{
		m_impl = impl;
	}

	internal FileStream(){}


	object IWrapper.Unwrap()
	{
		return m_impl;
	}


	public static implicit operator global::com.quavavio.starteam.FileStream(FileStream arg)
	{
		if (arg != null)
			return arg.m_impl;
		else return null;
	}



	public static int ComputeSyncMD5(System.IO.FileInfo file, MD5 md5)
	{
		try
		{
			// The FileInfo reaches the library through FileAdapter, and the int result is returned
			// unchanged.
			return global::com.quavavio.starteam.FileStream.computeSyncMD5(new Elrevia.StarTeam.Util.JSharp.FileAdapter(file), md5);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);                
		}
	}

	public static int ComputeCompareMD5(System.IO.FileInfo file, bool bUsesKeywords, bool bConvertEOL, MD5 md5)
	{
		try
		{
			return global::com.quavavio.starteam.FileStream.computeCompareMD5(new FileAdapter(file), bUsesKeywords, bConvertEOL, md5);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);                
		}
	}



	public override String ToString()
	{
		return m_impl.ToString();
	}

	public override bool Equals(object obj)
	{
		// Null or a non-FileStream gives false; otherwise the two wrapped library objects decide.
		// GetHashCode uses the same object, so equal wrappers hash alike.
		FileStream impl = (obj as FileStream);
		if(impl == null)
			return false;
		return m_impl.Equals((global::com.quavavio.starteam.FileStream)impl);
	}

	public override int GetHashCode()
	{
		return m_impl.GetHashCode();
	}

	
	private global::com.quavavio.starteam.FileStream m_impl = null;
}
}
