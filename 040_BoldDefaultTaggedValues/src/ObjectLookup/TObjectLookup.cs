/*
 * Maps model objects to and from id values held in attributes registered per class name.
 * RegisterId records a class's global id attribute and indexes every existing instance by that
 * value in a per-class table, which GetObjectById reads; RegisterLocalId only records the
 * attribute name, so local-id lookups scan a list given by the caller. CopyId moves an id from one
 * object to another, logging the change unless the source is a key in the new-objects table passed
 * to the constructor.
 */
using System;
using System.Collections;
using Eco;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace ObjectLookup
{
	public class TObjectLookup
	{
		/// <summary>
		/// Keyed by IClass; each value maps an id value to its IObject.
		/// </summary>
		internal Hashtable fClassHash;
		internal EcoSpace fEcoSpace;
		internal Hashtable fIds;
		internal Hashtable fLocalIds;
		internal Hashtable fNewObjects;

		public TObjectLookup(EcoSpace es, Hashtable Newobjects)
		{
			fClassHash = new Hashtable();
			fIds = new Hashtable();
			fLocalIds = new Hashtable();
			fEcoSpace = es;
			fNewObjects = Newobjects;
		}

		internal string GetLocalIdAttribute(string cName)
		{
			return fLocalIds[cName] as string;
		}

		internal string GetIdAttribute(string cName)
		{
			return fIds[cName] as string;
		}

		internal Hashtable GetClassHash(IClass c)
		{
			// An empty table is created and stored on first request, so callers can always write
			// into the result.
			Hashtable hash = (Hashtable)fClassHash[c];
			if (hash == null)
			{
				hash = new Hashtable();
				fClassHash[c] = hash;
			}
			return hash;
		}

		public void RegisterLocalId(string cName, string attributeName)
		{
			fLocalIds[cName] = attributeName;
		}

		public void RegisterId(string cName, string attributeName)
		{
			fIds[cName] = attributeName;
			IObjectList instances = EcoServiceHelper.GetExtentService(fEcoSpace).AllInstances(cName);
			// Makes sure the instances are fetched before their id attributes are read.
			instances.EnsureObjects();
			IClass umlClass = (IClass)fEcoSpace.TypeSystem.GetClassifierByName(cName);
			Hashtable hash = GetClassHash(umlClass);
			foreach (object item in instances)
			{
				IObject obj = item as IObject;
				// Instances sharing an id keep only the last one seen; instances with a null id
				// throw, as Hashtable rejects null keys.
				hash[GetObjectId(obj)] = obj;
			}
		}

		public IObject GetObjectById(object id, IClass c)
		{
			// Hashtable rejects null keys, so a null id returns null before the lookup.
			if (id != null)
				return (IObject)GetClassHash(c)[id];
			return null;
		}

		public object GetObjectId(IObject obj)
		{
			string attributeName = GetIdAttribute(obj.UmlClass.Name);
			if (attributeName != null)
				return obj.Properties[attributeName].AsObject;
			return null;
		}

		public IObject GetObjectByLocalId(IObjectList list, object id)
		{
			foreach (object item in list)
			{
				IObject obj = item as IObject;
				// object.Equals compares boxed values by value, so boxed ints 5 and 5 match.
				if (object.Equals(GetLocalId(obj), id))
					return obj;
			}
			return null;
		}

		public object GetLocalId(IObject obj)
		{
			string attributeName = GetLocalIdAttribute(obj.UmlClass.Name);
			if (attributeName != null)
				return obj.Properties[attributeName].AsObject;
			return null;
		}

		/// <summary>
		/// The global id wins when both are registered; without either, an exception is thrown.
		/// </summary>
		public void CopyId(IObject source, IObject target)
		{
			object id;
			string attributeName = GetIdAttribute(source.UmlClass.Name);
			if (attributeName != null)
			{
				id = GetObjectId(source);
				// Only the global-id path skips the log for new objects; the local-id path always
				// logs.
				if (!fNewObjects.ContainsKey(source))
				{
					SupportStuff.Units.SupportStuff.LogAttributeChange(
						target.UmlClass.Name + "." + attributeName,
						SupportStuff.Units.SupportStuff.DefaultStringRep(source),
						target.Properties[attributeName].AsObject.ToString(),
						id.ToString());
				}
				target.Properties[attributeName].AsObject = id;
				// Indexing the target under the copied id lets GetObjectById find it afterwards.
				GetClassHash(target.UmlClass)[id] = target;
			}
			else
			{
				attributeName = GetLocalIdAttribute(source.UmlClass.Name);
				if (attributeName == null)
					throw new Exception(target.UmlClass.Name + " has no local and no global id");
				id = GetLocalId(source);
				SupportStuff.Units.SupportStuff.LogAttributeChange(
					target.UmlClass.Name + "." + attributeName,
					SupportStuff.Units.SupportStuff.DefaultStringRep(source),
					target.Properties[attributeName].AsObject.ToString(),
					id.ToString());
				target.Properties[attributeName].AsObject = id;
			}
		}
	}
}
