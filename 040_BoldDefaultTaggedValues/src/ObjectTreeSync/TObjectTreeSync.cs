using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ObjectLookup;
using Eco.Handles;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.Services;

namespace ObjectTreeSync
{
	[TUnitName("ObjectTreeSync")]
	public class TObjectTreeSync
	{
		internal ObjectLookup.TObjectLookup fTargetLookup; 
		internal ObjectLookup.TObjectLookup fSourceLookup; 
		internal Hashtable fToBeDeleted; 
		internal Hashtable fNewObjects; 
		/// <summary>
		/// Returns the target counterpart of sourceObj, or null. It creates the object only when
		/// CanCreate is set. Lookup order is global id, then local id within List, then the
		/// single-link fallback.
		/// </summary>
		internal IObject FindObject(IObject sourceObj, ObjectLookup.TObjectLookup TargetLookup, ObjectLookup.TObjectLookup SourceLookup, IObjectList List, IEcoServiceProvider sp, bool CanCreate, bool SingleLink)
		{
			
			object id;
			IObject result;
			result = null;
			//Find by global id
			id = SourceLookup.GetObjectId(sourceObj);
			// Objects with a global id never fall back to the local-id search, even if the global
			// lookup misses.
			if(id != null)
			{
				result = TargetLookup.GetObjectById(id, sourceObj.UmlClass);
			}
			else
			{
				if(List != null)
				{
					//Find by local id
					id = SourceLookup.GetLocalId(sourceObj);
					if(id != null)
					{
						result = TargetLookup.GetObjectByLocalId(List, id);
					}
					else
					{
						// With no ids, a single link whose target holds exactly one object is
						// taken to be the same object.
						if(SingleLink && (List.Count == 1))
						{
							result = List[0];
						}
						else if(!CanCreate)
						{
							throw new Exception(sourceObj.UmlClass.Name + " has no local and no global id");
						}
					}
				}
			}
			//Create new if needed
			if(result == null && CanCreate)
			{
				result = EcoServiceHelper.GetObjectFactoryService(sp).CreateNewObject(sourceObj.UmlClass);
				Trace.WriteLine("Adding "+sourceObj.UmlClass.Name+": "+SupportStuff.Units.SupportStuff.DefaultStringRep(sourceObj), "merge");
				// New objects are recorded by their source object so that SyncAttribute does not
				// log each initial value as a change.
				fNewObjects[sourceObj] = sourceObj;
				//Remember global id
				if(id != null)
				{
					TargetLookup.CopyId(sourceObj, result);
				}
			}
			return result;
		}
		internal void SyncAttribute(IAttribute attr, IObject source, IObject target)
		{
			//Set attribute on target
			int AttIx;
			AttIx = attr.EcoAttribute.IndexInAllStructuralFeatures;
			if(!object.Equals(target.Properties[AttIx].AsObject, source.Properties[AttIx].AsObject))
			{
				// Changes to newly created objects are applied without being logged.
				if(!fNewObjects.ContainsKey(source))
				{
					SupportStuff.Units.SupportStuff.LogAttributeChange(target.UmlClass.Name+"."+attr.Name,SupportStuff.Units.SupportStuff.DefaultStringRep(source),Convert.ToString(target.Properties[AttIx].AsObject),Convert.ToString(source.Properties[AttIx].AsObject));
				}
				target.Properties[AttIx].AsObject = source.Properties[AttIx].AsObject;
			}
		}
		internal void RegisterForDeletion(IObject obj)
		{
			// Stored keyed by itself, so registering the same object twice has no extra effect.
			fToBeDeleted[obj] = obj;
			Trace.WriteLine("Deleting "+obj.UmlClass.Name+": "+SupportStuff.Units.SupportStuff.DefaultStringRep(obj), "merge");	
		}
		internal void SyncSingleLink(IAssociationEnd ae, IObject source, IObject target, TPass pass)
		{
			bool isAgg;
			IObject sourceObj;
			IObject targetObj;
			IObjectReference oldRef;
			IObjectReference newRef;
			isAgg = (ae.Aggregation == AggregationKind.akComposite);
			oldRef = (IObjectReference)target.Properties[ae.EcoAssociationEnd.IndexInAllStructuralFeatures];
			newRef = (IObjectReference)source.Properties[ae.EcoAssociationEnd.IndexInAllStructuralFeatures];
			//Check changes
			if(newRef.ObjectInstance != null)
			{
				sourceObj = newRef.ObjectInstance;
				// CanCreate follows composition: a missing part is created, while a missing
				// independent object comes back null and clears the link.
				targetObj = FindObject(sourceObj, fTargetLookup, fSourceLookup, oldRef.GetAsList(), target.ServiceProvider, isAgg, true);
			}
			else
			{
				sourceObj = null;
				targetObj = null;
			}
			// Reference comparison: the target link is only rewritten, and the old composite part
			// only discarded, when the matched object differs.
			if(oldRef.ObjectInstance != targetObj)
			{
				//Remove old object if it is part
				if((oldRef.ObjectInstance != null) && isAgg)
				{
					RegisterForDeletion(oldRef.ObjectInstance);
				}
				//Set value
				if(targetObj != null)
				{
					oldRef.ObjectInstance = targetObj.ObjectInstance;
				}
				else
				{
					oldRef.AsObject = null; 
				}
			}
			// Only composite parts are synced recursively. Independent objects are synced as
			// roots.
			if(targetObj != null)
			{
				//Sync objects only if containment. Other objects are always completetly created and will be synced...
				if(isAgg)
				{
					SyncObjects(sourceObj, targetObj, pass);
				}
			}
		}
		internal void SyncMultiLink(IAssociationEnd ae, IObject source, IObject target,TPass pass)
		{
			int i;
			int j;
			bool isPart;
			int tindex;
			IObjectList sourceList;
			IObjectList targetList;
			IObject obj;
			IObject foundObj;
			ArrayList toBeRemoved;
			ArrayList toBeDeleted;
			toBeRemoved = new ArrayList();		
			toBeDeleted = new ArrayList();		
			isPart = (ae.Aggregation == AggregationKind.akComposite);
			sourceList = (IObjectList)source.Properties[ae.EcoAssociationEnd.IndexInAllStructuralFeatures];
			targetList = (IObjectList)target.Properties[ae.EcoAssociationEnd.IndexInAllStructuralFeatures];
			if(pass == TPass.pass1)
			{
				//Remove items in target (obsolete items)
				for(i = 0; i <= targetList.Count-1; i++)
				{
					obj = (IObject)targetList[i];
					// The lookups are swapped here, so this looks for the target item in the
					// source list. CanCreate is false, so nothing is created. An item with no id
					// and a list that is not single throws.
					foundObj = FindObject(obj, fSourceLookup, fTargetLookup, sourceList, null, false, false);
					if(foundObj == null)
					{
						//remove from target AND destroy
						toBeDeleted.Add(obj);
					}
					else
					{
						// The match was found by id but does not belong to this source list, so
						// the target item has moved elsewhere. A composite part is destroyed and
						// recreated; a plain reference is only unlinked.
						if(!sourceList.Contains(foundObj))
						{
							//Remove item in target 
							if(isPart)
							{
								//Remove item in target AND destroy
								toBeDeleted.Add(obj);
							}
							else
							{
								//Only remove item in target
								toBeRemoved.Add(obj);
							}
						}
					}
				}
				//Actually remove objects
				foreach(Object tempLoopVar_obj in toBeRemoved)
				{
					obj = (IObject)tempLoopVar_obj;
					targetList.Remove(obj);
				}
				foreach(Object tempLoopVar_obj in toBeDeleted)
				{
					obj = (IObject)tempLoopVar_obj;
					targetList.Remove(obj);
					RegisterForDeletion(obj);
				}
			}
			//Add new items to target, sync them (existing items are synced by itteration of owner class!)
			for(j = 0; j <= sourceList.Count-1; j++)
			{
				// Composite parts are created and synced in pass one, but independent objects are
				// only linked in pass two, once pass one has created every object they can point
				// to.
				if(isPart || (pass == TPass.pass2))//part Items are fully synced in pass one, but  independent items will first be synced in pass two
				{
					obj = (IObject)sourceList[j];
					foundObj = FindObject(obj, fTargetLookup, fSourceLookup, targetList, target.ServiceProvider, isPart, false);
					if(foundObj != null)
					{
						if(ae.Ordering == OrderingKind.ok_Ordered)
						{
							tindex = targetList.IndexOf(foundObj);
							if(tindex != j)
							{
								if(tindex != -1)
								{
									targetList.RemoveAt(tindex);
								}
								//reorder target-collection
								if(j < targetList.Count-1)
								{
									//Insert in list
									targetList.Insert(j, foundObj);
								}
								else
								{
									targetList.Add(foundObj);
								}
							}
						}
						else
						{
							// For unordered ends, an object already in the list is added again.
							// This relies on the list's own handling of duplicates.
							targetList.Add(foundObj);
						}
						if(isPart)
						{
							//Sync  only if part. Other objects are always completetly created and will be synced...
							SyncObjects(obj, foundObj, pass);
						}
					}
				}
			}
		}
		internal void SyncObjects(IObject source, IObject target, TPass pass)
		{
			IStructuralFeature feat;
			IAssociationEnd ae;
			foreach(Object tempLoopVar_feat in ((Eco.UmlRt.IClass)source.UmlClass.EcoClass).AllStructuralFeatures)
			{
				feat = (IStructuralFeature)tempLoopVar_feat;
				//Only stored features
				if(!feat.EcoStructuralFeature.IsDerived)
				{
					if(feat is IAssociationEnd)
					{
						//Twoway navigable link or composite or containment
						ae = (IAssociationEnd)feat;
						//Secure that navigability can be used
						//Sync only navigable links, not containment part from whole-side
						if((ae.AssociationEndKind == AssociationEndKind.aekStandard) && ae.IsNavigable && (ae.OppositeEnd.Aggregation != AggregationKind.akComposite))
						{
							if(ae.Multiplicity.IsSingle)
							{
								//Single
								SyncSingleLink(ae, source, target, pass);
							}
							else
							{
								//Multiple
								SyncMultiLink(ae, source, target, pass);
							}
						}
					}
					else if((feat is IAttribute) && (pass == TPass.pass1))
					{
						//Plain Attribute
						SyncAttribute((IAttribute)feat, source, target);
					}
				}
			}
		}
		public TObjectTreeSync()
		{
			fToBeDeleted = new Hashtable();
			fNewObjects = new Hashtable();
		}
		public void SyncTrees(IObjectList SourceRootObjects, IObjectList TargetRootObjects, EcoSpace SourceEcoSpace, EcoSpace TargetEcoSpace)
		{
			IObject targetObj;
			IObject sourceObj;
			Hashtable remaining;
	
			fTargetLookup = CreateLookup(this, TargetEcoSpace);
			fSourceLookup = CreateLookup(this, SourceEcoSpace);
			//Remove  objects that have been deleted in SourceTree
			foreach(Object tempLoopVar_targetObj in TargetRootObjects)
			{
				targetObj = (IObject)tempLoopVar_targetObj;
				// Root target objects whose global id is no longer present in the source are
				// scheduled for deletion before the merge starts.
				sourceObj = fSourceLookup.GetObjectById(fTargetLookup.GetObjectId(targetObj), targetObj.UmlClass);
				if(sourceObj == null)
				{
					RegisterForDeletion(targetObj);
				}
			}
			//Identify and copy/move corresponding objects in the target tree.
			foreach(Object tempLoopVar_sourceObj in SourceRootObjects)
			{
				sourceObj = (IObject)tempLoopVar_sourceObj;
				targetObj = FindObject(sourceObj, fTargetLookup, fSourceLookup, TargetRootObjects, TargetEcoSpace, true, false);
				SyncObjects(sourceObj, targetObj, TPass.pass1);
			}
			//Sync the independent links
			foreach(Object tempLoopVar_sourceObj in SourceRootObjects)
			{
				sourceObj = (IObject)tempLoopVar_sourceObj;
				// Pass two finds the targets by global id, so root objects must have a global id
				// registered in CreateLookup.
				targetObj = fTargetLookup.GetObjectById(fSourceLookup.GetObjectId(sourceObj), sourceObj.UmlClass);
				SyncObjects(sourceObj, targetObj, TPass.pass2);
			}
			//Remove deleted objects
			while(fToBeDeleted.Count > 0)
			{
				// Deletion runs in rounds: an object that reports it is not deletable yet is kept
				// for the next round, and the loop ends when every registered object is
				// deleted or was already deleted by an earlier one. If a round deletes nothing,
				// the loop stops and the objects that are not deletable stay registered.
				remaining = new Hashtable();
				IEnumerator tempEnum_targetObj = fToBeDeleted.Keys.GetEnumerator();
				while(tempEnum_targetObj.MoveNext())
				{
					targetObj = (IObject)tempEnum_targetObj.Current;
					if(!targetObj.Deleted)
					{
						if(targetObj.IsDeletable)
						{
							targetObj.Delete();
						}
						else
						{
							remaining[targetObj] = targetObj;
						}
					}
				}
				bool progress = remaining.Count < fToBeDeleted.Count;
				fToBeDeleted = remaining;	
				if(!progress)
				{
					break;
				}
			}
		}
		/// <summary>
		/// Datatypes are matched by Name rather than id. Local ids identify an object only within
		/// its owning list.
		/// </summary>
		private static TObjectLookup CreateLookup([In] TObjectTreeSync Self, EcoSpace es)
		{
			TObjectLookup result;
			result = new TObjectLookup(es, Self.fNewObjects);
			result.RegisterId("Class", "id");
			result.RegisterId("Package", "id");
			result.RegisterId("Attribute", "id");
			result.RegisterId("Association", "id");
			result.RegisterId("AssociationEnd", "id");
			result.RegisterId("Method", "id");
			result.RegisterId("Datatype", "Name");
			//StM
			result.RegisterId("Transition", "id");
			result.RegisterId("FinalState", "id");
			result.RegisterId("PseudoState", "id");
			result.RegisterId("State", "id");
			//Local ids
			result.RegisterLocalId("Constraint", "name");
			result.RegisterLocalId("StateMachine", "name");
			result.RegisterLocalId("TaggedValue", "tag");
			result.RegisterLocalId("Parameter", "name");
			result.RegisterLocalId("Region", "name");
			return result;
		}
	}
}
