/*
 * Wraps an SDK file result for .NET callers: string text, equality and hashing come from the
 * wrapped object, and keywords are exposed as a KeywordCollection. Any Java throwable from the SDK
 * is rethrown through Wrapper.Wrap. The static constructor runs SDKWrapper.Init before the type is
 * first used.
 */
using System;
using com.quavavio.starteam;
using com.quavavio.util;

namespace Elrevia.StarTeam
{
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// The result of a file operation.
	/// </summary>
	public class FileResult : IWrapper {
		static FileResult() {
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap() {
			return m_impl;
		}

		public override string ToString() {
			return m_impl.ToString();
		}

		public override bool Equals(Object obj) {
			FileResult file = obj as FileResult;
			// Two wrappers are equal when their SDK objects are equal; the cast on file uses the
			// implicit operator below.
			return file != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.FileResult)file);
		}

		public override int GetHashCode() {
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.FileResult(FileResult arg) {
			if(arg != null)
				return arg.m_impl;
			return null;
		}

		private com.quavavio.starteam.FileResult m_impl = null;

		public FileResult(com.quavavio.starteam.FileResult impl) {
			m_impl = impl;
		}

		public static FileResult Wrap(com.quavavio.starteam.FileResult impl) {
			if(impl != null)
				return (FileResult) Wrapper.Wrap(impl);
			return null;
		}

		/// <summary>
		/// Gets a collection of keywords contained in the file.
		/// </summary>
		/// <returns>The files keywords.</returns>
		public KeywordCollection Keywords {
			get {
				try {
					return KeywordCollection.Wrap(m_impl.getKeywords());
				}
				catch(java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
