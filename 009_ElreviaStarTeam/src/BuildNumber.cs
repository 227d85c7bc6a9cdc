/*
 * Exposes the SDK's version and build details as static read-only properties. Each one forwards to
 * the static getter of the wrapped type of the same name and rethrows any Java Throwable as the
 * exception Wrapper.Wrap builds from it. An instance only holds an inner object, reachable through
 * IWrapper.Unwrap or the implicit conversion, and hands text, equality and hashing to it.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
namespace Elrevia.StarTeam{
	public class BuildNumber : IWrapper{
		/// <summary>
		/// Runs SDKWrapper.Init before the first static property read or instance creation, so
		/// every forwarded call below happens after that setup.
		/// </summary>
		static BuildNumber(){
			SDKWrapper.Init();
		}
		Object IWrapper.Unwrap(){
			return m_impl;
		}
		public override String ToString(){
			return m_impl.ToString();
		}
		/// <summary>
		/// Equal only to another BuildNumber whose inner object equals this one's inner object;
		/// null or any other type gives false.
		/// </summary>
		public override bool Equals(Object obj){
			BuildNumber objAsComType = obj as BuildNumber;
			if (objAsComType == null)
				return false;
			else
				return m_impl.Equals((com.quavavio.starteam.BuildNumber) objAsComType);
		}
		public override int GetHashCode(){
			return m_impl.GetHashCode();
		}
		/// <summary>
		/// Lets a BuildNumber be passed wherever the inner type is expected; a null wrapper becomes
		/// null instead of throwing.
		/// </summary>
		public static implicit operator com.quavavio.starteam.BuildNumber(BuildNumber arg){
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		com.quavavio.starteam.BuildNumber m_impl = null;
		/// <summary>
		/// Internal, so only code in this assembly can wrap inner objects; the argument is stored
		/// as given, with no null check.
		/// </summary>
		internal BuildNumber(com.quavavio.starteam.BuildNumber impl){
			m_impl = impl;
		}
		public static String VersionString{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getVersionString();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static int MajorVersion{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getMajorVersion();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String ProductName{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getProductName();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String BuildString{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getBuildString();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static int MinorVersion{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getMinorVersion();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String DisplayString{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getDisplayString();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static int DotRelease{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getDotRelease();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static int Build{
			get{
				try{
					return com.quavavio.starteam.BuildNumber.getBuildNumber();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
