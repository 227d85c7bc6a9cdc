/*
 * Forwards catalog lookups by object and property ID, plus refresh, discard and populate calls, to
 * a wrapped inner catalog object, turning each Java Throwable into the exception Wrapper.Wrap
 * returns. Unlike the internally built wrappers, it has a public constructor and a static Wrap
 * factory. Its methods are virtual, so a subclass can replace the forwarding.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
namespace Elrevia.StarTeam{
	public class Catalog : IWrapper{
		static Catalog(){
			SDKWrapper.Init();
		}
		Object IWrapper.Unwrap(){
			return m_impl;
		}
		public override String ToString(){
			return m_impl.ToString();
		}
		public override bool Equals(Object obj){
			Catalog objAsComType = obj as Catalog;
			if (objAsComType == null)
				return false;
			else
				return m_impl.Equals((com.quavavio.starteam.Catalog) objAsComType);
		}
		public override int GetHashCode(){
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.Catalog(Catalog arg){
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		com.quavavio.starteam.Catalog m_impl = null;
		public Catalog(com.quavavio.starteam.Catalog impl){
			m_impl = impl;
		}
		/// <summary>
		/// Maps null to null instead of creating a wrapper around a null inner object, so a result
		/// that may be absent can be wrapped directly.
		/// </summary>
		public static Catalog Wrap(com.quavavio.starteam.Catalog impl){
			if (impl != null)
				return new Catalog(impl);
			else
				return null;
		}
		public virtual bool IsRefreshIDsRequired(int[] objIDs){
			try{
				return m_impl.isRefreshIDsRequired(objIDs);
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		public virtual bool HasID(int id){
			try{
				return m_impl.hasID(id);
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// The raw value from the inner catalog goes through Wrapper.Wrap before it is returned, so
		/// callers get it in the form Wrapper.Wrap chooses rather than the inner form.
		/// </summary>
		public virtual Object GetPrimaryDescriptor(int objectID){
			try{
				return Wrapper.Wrap(m_impl.getPrimaryDescriptor(objectID));
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Same conversion as GetPrimaryDescriptor, applied to the value stored for one object ID
		/// and property ID pair.
		/// </summary>
		public virtual Object Get(int objectID, int propertyID){
			try{
				return Wrapper.Wrap(m_impl.get(objectID, propertyID));
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		public virtual void Refresh(){
			try{
				m_impl.refresh();
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		public virtual void Discard(){
			try{
				m_impl.discard();
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		public virtual void RefreshIDs(int[] objectIDs){
			try{
				m_impl.refreshIDs(objectIDs);
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		public virtual void Populate(){
			try{
				m_impl.populate();
			}
			catch(Throwable e){
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// The array comes straight from the inner catalog; it is neither wrapped nor copied here.
		/// </summary>
		public int[] AllIDs{
			get{
				try{
					return m_impl.getAllIDs();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public int[] PropertyIDs{
			get{
				try{
					return m_impl.getPropertyIDs();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool IsRefreshRequired{
			get{
				try{
					return m_impl.isRefreshRequired();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
