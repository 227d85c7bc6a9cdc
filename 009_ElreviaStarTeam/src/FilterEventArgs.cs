/*
 * Carries a library filter event to .NET event handlers. It exposes the event's filter as a
 * wrapped Filter and converts back to the library event when needed. Text, equality and hashing
 * all come from the library event.
 */
using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
 
namespace Elrevia.StarTeam
{
using System;
using com.quavavio.starteam;

public class FilterEventArgs : EventArgs, IWrapper
{
	static FilterEventArgs()
	{
		// SDKWrapper.Init runs once, before this type is first used.
		SDKWrapper.Init();
	}

	internal FilterEventArgs(FilterEvent impl)
	{
		m_impl = impl;
	}

	public Filter Filter
	{
		get
		{
			try
			{
				// A new Filter is wrapped on every read, and a null library filter gives null.
				return Elrevia.StarTeam.Filter.Wrap(m_impl.getFilter());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}


	public object Unwrap()
	{
		return m_impl;
	}

	public static implicit operator FilterEvent(FilterEventArgs arg)
	{
		if (arg != null)
			return arg.m_impl;
		else return null;
	}

	
	public override string ToString()
	{
		return m_impl.ToString();
	}

	/// <summary>
	/// Compares the library event with obj, a FilterEventArgs being unwrapped before the
	/// comparison.
	/// </summary>
	public override bool Equals(object obj)
	{
		return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
	}

	public override int GetHashCode()
	{
		// Delegates to the library event, which matches Equals comparing that same event.
		return m_impl.GetHashCode();
	}

	
	private FilterEvent m_impl = null;
}
}
