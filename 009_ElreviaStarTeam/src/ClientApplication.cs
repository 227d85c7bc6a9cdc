/*
 * Holds client identity as static properties: Name can be read and set, while Description can only
 * be read. Each forwards to the inner class's static accessor, and any Java Throwable is rethrown
 * through Wrapper.Wrap. Instances can only be created inside this assembly and just carry an inner
 * object.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
namespace Elrevia.StarTeam{
	public class ClientApplication : IWrapper{
		/// <summary>
		/// Ensures SDKWrapper.Init has run before Name or Description is first touched.
		/// </summary>
		static ClientApplication(){
			SDKWrapper.Init();
		}
		Object IWrapper.Unwrap(){
			return m_impl;
		}
		public override String ToString(){
			return m_impl.ToString();
		}
		public override bool Equals(Object obj){
			ClientApplication objAsComType = obj as ClientApplication;
			if (objAsComType == null)
				return false;
			else
				return m_impl.Equals((com.quavavio.starteam.ClientApplication) objAsComType);
		}
		public override int GetHashCode(){
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.ClientApplication(ClientApplication arg){
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		com.quavavio.starteam.ClientApplication m_impl = null;
		internal ClientApplication(com.quavavio.starteam.ClientApplication impl){
			m_impl = impl;
		}
		public static String Name{
			get{
				try{
					return com.quavavio.starteam.ClientApplication.getName();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			// Forwards to a static setter, so the value is not tied to any instance of this
			// wrapper.
			set{
				try{
					com.quavavio.starteam.ClientApplication.setName(value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String Description{
			get{
				try{
					return com.quavavio.starteam.ClientApplication.getDescription();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
