/*
 * An unchecked exception that wraps another Throwable, keeping it in m_exception for getException
 * and also trying to attach it as the standard cause through a reflective initCause call.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	public class SDKRuntimeException : java.lang.RuntimeException
	{
		private java.lang.Throwable m_exception;
		
		private SDKRuntimeException() : base()
		{
			InitBlock();
		}
		public SDKRuntimeException(System.String message) : base(message)
		{
			InitBlock();
		}
		
		/// <summary>
		/// Passes a null message, so only the wrapped exception is carried.
		/// </summary>
		public SDKRuntimeException(java.lang.Throwable exception) : this(null, exception)
		{
		}
		
		public SDKRuntimeException(System.String message, java.lang.Throwable exception) : base(message)
		{
			InitBlock();
			java.lang.reflect.Method initCauseMethod = null;
			try
			{
				// initCause is looked up by reflection. If the lookup or the later call throws one
				// of the caught exceptions, the cause is not attached that way, and construction
				// still succeeds.
				initCauseMethod = com.ms.vjsharp.lang.ObjectImpl.getClass(this).getMethod("initCause", new java.lang.Class[]{java.lang.Class.FromType(typeof(java.lang.Throwable))});
			}
			catch (java.lang.NoSuchMethodException)
			{
			}
			if (initCauseMethod != null)
			{
				try
				{
					initCauseMethod.invoke(this, new System.Object[]{exception});
				}
				catch (java.lang.IllegalAccessException)
				{
				}
				catch (java.lang.reflect.InvocationTargetException)
				{
				}
			}
			// Stored whether or not initCause worked, so getException always returns the
			// constructor's argument.
			m_exception = exception;
		}
		
		public virtual java.lang.Throwable getException()
		{
			return m_exception;
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  InitBlock()
		{
			m_exception = null;
		}
	}
}
