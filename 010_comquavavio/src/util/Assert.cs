/*
 * Check helpers that throw unchecked exceptions. isTrue, notNull, argIsTrue and argNotNull throw
 * only when their condition fails, printing the stack trace through report first. internalError
 * and nullArgument always throw, with messages built from resource format keys.
 */
using System;

namespace com.quavavio.util
{
	using com.quavavio.starteam;

	internal sealed class Assert
	{
		private const bool ON = true;

		public static void isTrue(bool expr, string message)
		{
			if (!expr)
			{
				report(new java.lang.RuntimeException(message));
			}
		}

		public static void notNull(object obj, string message)
		{
			if (obj == null)
			{
				report(new java.lang.NullPointerException(message));
			}
		}

		public static void argIsTrue(bool expr, string message)
		{
			if (!expr)
			{
				report(new java.lang.IllegalArgumentException(message));
			}
		}

		public static void argNotNull(object obj, string message)
		{
			if (obj == null)
			{
				report(new java.lang.IllegalArgumentException(message));
			}
		}

		/// <summary>
		/// Prints the trace and then rethrows the same instance, so the caller catches the exact
		/// exception that was built.
		/// </summary>
		private static void report(java.lang.RuntimeException e)
		{
			e.printStackTrace();
			throw e;
		}

		private static void reporterror()
		{
			java.lang.Exception error = new java.lang.Exception(Res.getString(ResIDs.ASSERTION_ERROR));
			error.printStackTrace();
			throw new java.lang.RuntimeException(Res.getString(ResIDs.ASSERTION_ERROR));
		}

		/// <summary>
		/// Always throws, so code placed after a call, such as the return 0 in Variant.compare, is
		/// never reached.
		/// </summary>
		public static void internalError(string strContext)
		{
			string formatKey = ResIDs.INTERNAL_ERROR_FMT;
			object[] messageArgs = new object[1];
			messageArgs[0] = strContext;
			throw new java.lang.RuntimeException(Res.formatKey(formatKey, messageArgs));
		}

		/// <summary>
		/// Same message as the one-argument form, but it throws SDKRuntimeException with e passed
		/// as the cause.
		/// </summary>
		public static void internalError(string strContext, java.lang.Exception e)
		{
			string formatKey = ResIDs.INTERNAL_ERROR_FMT;
			object[] messageArgs = new object[1];
			messageArgs[0] = strContext;
			throw new SDKRuntimeException(Res.formatKey(formatKey, messageArgs), e);
		}

		public static void nullArgument(string strClassName)
		{
			string formatKey = ResIDs.NULL_ARGUMENT_FMT;
			object[] messageArgs = new object[1];
			messageArgs[0] = strClassName;
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, messageArgs));
		}

		/// <summary>
		/// Fills a two-slot message with the class name and then the argument name.
		/// </summary>
		public static void nullArgument(string strClassName, string strArgName)
		{
			string formatKey = ResIDs.NULL_NAMED_ARGUMENT_FMT;
			object[] messageArgs = new object[2];
			messageArgs[0] = strClassName;
			messageArgs[1] = strArgName;
			throw new java.lang.IllegalArgumentException(Res.formatKey(formatKey, messageArgs));
		}

		public Assert()
		{
		}
	}
}
