/*
 * Wraps the SDK's cache controller, whose only exposed setting is MaxCaches. That setting is
 * static and forwards to the inner class's static getter and setter, with any Java Throwable
 * rethrown as the exception Wrapper.Wrap builds.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
namespace Elrevia.StarTeam{
	public class CacheController : IWrapper{
		/// <summary>
		/// Ensures SDKWrapper.Init has run before MaxCaches is first read or written.
		/// </summary>
		static CacheController(){
			SDKWrapper.Init();
		}
		Object IWrapper.Unwrap(){
			return m_impl;
		}
		public override String ToString(){
			return m_impl.ToString();
		}
		public override bool Equals(Object obj){
			CacheController objAsComType = obj as CacheController;
			if (objAsComType == null)
				return false;
			else
				return m_impl.Equals((com.quavavio.starteam.CacheController) objAsComType);
		}
		public override int GetHashCode(){
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.CacheController(CacheController arg){
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		com.quavavio.starteam.CacheController m_impl = null;
		internal CacheController(com.quavavio.starteam.CacheController impl){
			m_impl = impl;
		}
		public static int MaxCaches{
			get{
				try{
					return com.quavavio.starteam.CacheController.getMaxCaches();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			// The value is passed on with no range check here; a Throwable from the inner setter
			// reaches the caller as the exception from Wrapper.Wrap.
			set{
				try{
					com.quavavio.starteam.CacheController.setMaxCaches(value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
