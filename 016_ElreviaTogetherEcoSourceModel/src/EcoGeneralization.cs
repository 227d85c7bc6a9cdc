/*
 * Links a subclass to its superclass and keeps the superclass's mFSubClasses list in step with
 * that link. The constructor adds the subclass to the list, and Delete takes it out again and
 * clears the subclass's generalization. The two setters move the entry from the old class to the
 * new one. Model comes from the superclass.
 */
using System.Collections.Generic;
using System.CodeDom;

using Elrevia.SCI;

namespace Elrevia.Together.EcoSourceModel
{
	public class EcoGeneralization : EcoElement
	{
		private EcoClass mFSuperClass;
		private EcoClass mFSubClass;

		public EcoGeneralization(SciElement el, EcoClass superclass, EcoClass subclass) : base(el, false)
		{
			mFSuperClass = superclass;
			mFSubClass=subclass;

			SuperClass.mFSubClasses.Add(SubClass);
		}

		public override void Delete()
		{
			SubClass.SetGeneralization(null);
			SuperClass.mFSubClasses.Remove(SubClass);
		}

		/// <summary>
		/// Moves the generalization onto the SCI inheritance the host made again after a rename
		/// of the superclass.
		/// </summary>
		internal void Update(SciElement inheritance)
		{
			SetSciElement(inheritance);
		}

		public override EcoModel Model
		{
			get
			{
				return mFSuperClass.Model;
			}
		}

		public EcoClass SuperClass
		{
			set
			{
				// With no superclass set, there is nothing to remove from, but the subclass is
				// still pointed at this generalization.
				if (mFSuperClass!=null)
				{
					mFSuperClass.mFSubClasses.Remove(SubClass);
				}
				mFSuperClass = value;
				
				SubClass.SetGeneralization(this);
				if (mFSuperClass != null)
				{
					mFSuperClass.mFSubClasses.Add(SubClass);
				}
			}
			get
			{
				return mFSuperClass;
			}
		}

		public EcoClass SubClass
		{
			set
			{
				// SuperClass must be set here. The old subclass is removed and detached before
				// mFSubClass changes.
				SuperClass.mFSubClasses.Remove(SubClass);

				SubClass.SetGeneralization(null);
				mFSubClass = value;

				SubClass.SetGeneralization(this);
				SuperClass.mFSubClasses.Add(SubClass);
			}
			get
			{
				return mFSubClass;
			}
		}
		
	}
}
