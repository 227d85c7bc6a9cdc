/*
 * Tracks the unsaved object changes made through one WinForms form by giving the form its own
 * named block in the ECO undo service. Activate binds the catcher to a form and a service
 * provider, creates the block and hooks form events so the block moves to the top of the undo list
 * whenever the form is shown or activated. Change notifications from the block are deferred to
 * Application.Idle, and DirtyListChanged is raised when the count of changed objects differs from
 * the last one seen. Undo turns the block into a redo block, redo turns it back, and saving or
 * updating the database discards both and starts a fresh block.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using Eco.ObjectRepresentation;
using Eco.Services;
using ValvoTix.EcoExtensions.Core;
using System.Windows.Forms;
using System.Drawing;

namespace ValvoTix.EcoExtensions.WinForm
{
	[ToolboxBitmap(typeof(DirtyObjectCatcher),"ValvoTix.EcoExtensions.WinForm.DirtyObjectCatcher.bmp")]
	public class DirtyObjectCatcher : Component
	{
		/// <summary>
		/// Every catcher constructed and not yet disposed, so that CheckForChanges can reach all of
		/// them.
		/// </summary>
		private static List<DirtyObjectCatcher> Instances = new List<DirtyObjectCatcher>();

		private IEcoServiceProvider ServiceProvider;
		private Form Owner;
		/// <summary>
		/// Only the count is compared, so editing another attribute of an object that is already
		/// changed (2 changed objects before and after) raises no DirtyListChanged.
		/// </summary>
		private int LastDirtyObjectCount = 0;
		private Subscriber Subscriber;
		/// <summary>
		/// GUID name of this catcher's block in UndoService.UndoList, or null after the block has
		/// been discarded.
		/// </summary>
		private string UndoBlockName;
		/// <summary>
		/// Name of the block last undone by UndoChanges, kept so RedoChanges can restore it; null
		/// when there is nothing to redo.
		/// </summary>
		private string RedoBlockName;

		private IUndoService UndoService;
		/// <summary>
		/// Set by RedoChanges so that the next dirty-list check does not discard a redo block
		/// because of the redone changes.
		/// </summary>
		private bool RedoingChanges = false;
		private bool checkForConflictOnUpdate = true;
		private bool undoChangesOnFormClose = true;

		#region Events

		public event EventHandler DirtyListChanged;
		/// <summary>
		/// Event that occurs when the Form owning this object has been
		/// activated for the first time.
		/// </summary>
		public event EventHandler Activated;
		#endregion

		#region Properties

		/// <summary>
		/// IUndoBlock containing changes for the current owner. null if no changes made
		/// </summary>
		private IUndoBlock UndoBlock
		{
			// The name alone is not enough, because once the block is undone it leaves UndoList,
			// and the block is then treated as absent.
			get { return (String.IsNullOrEmpty(UndoBlockName) || UndoService.UndoList.IndexOf(UndoBlockName) <= -1)? null : UndoService.UndoList[UndoBlockName]; }
		}

		/// <summary>
		/// IUndoBlock available for redo operation, null if there are no available redo blocks
		/// </summary>
		private IUndoBlock RedoBlock
		{
			get { return (String.IsNullOrEmpty(RedoBlockName) || UndoService.RedoList.IndexOf(RedoBlockName) <= -1)? null : UndoService.RedoList[RedoBlockName]; }
		}

		/// <summary>
		/// Returns true if target form contains unsaved changes. Implicitly calls Validate() on the owner.
		/// </summary>
		[Browsable(false)]
		public bool ContainsChanges
		{
			get
			{
				// Validates the form first, so an edit still pending in the focused control is
				// processed before the block is inspected.
				Owner.Validate(false);
				if (UndoBlock == null)
					return false;
				return UndoBlock.ContainsChanges;
			}
		}

		/// <summary>
		/// Returns true if the last saved changes has been undone and thus available for a redo-operation.
		/// </summary>
		[Browsable(false)]
		public bool CanRedo
		{
			get
			{
				// Redo is offered only while the current block holds no changes, because
				// RedoChanges removes that block.
				return (!String.IsNullOrEmpty(RedoBlockName)) && ContainsChanges == false &&
					ServiceProvider.GetEcoService<IUndoService>().CanRedoBlock(RedoBlockName);
			}
		}

		/// <summary>
		/// Set to false to avoid checking for conflicts before updating database.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		public bool CheckForConflictOnUpdate
		{
			get { return checkForConflictOnUpdate; }
			set { checkForConflictOnUpdate = value; }
		}

		/// <summary>
		/// IObjectList containg dirty objects. null if no changes has been done.
		/// </summary>
		[Browsable(false)]
		public IObjectList DirtyObjects
		{
			get { return UndoBlock == null ? null : UndoBlock.GetChangedObjects(); }
		}

		/// <summary>
		/// Set to false to prevent changes from being undone when target
		/// Form is closing without having the changes saved.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool UndoChangesOnFormClose
		{
			get { return undoChangesOnFormClose; }
			set { undoChangesOnFormClose = value; }
		}

		#endregion

		/// <summary>
		/// The subscriber exists before Activate so that CreateUndoBlock can attach it to each new
		/// block.
		/// </summary>
		public DirtyObjectCatcher()
		{
			Subscriber = new Subscriber();
			Subscriber.Receive += new EventHandler(Subscriber_Receive);
			Instances.Add(this);
		}

		/// <summary>
		/// On the first call, the owner and provider are stored. Later calls must pass the same
		/// objects or an ArgumentException is thrown. Activated is raised only on that first call.
		/// A missing undo block, for example after the form closed, is created again here.
		/// </summary>
		public void Activate(Form owner, IEcoServiceProvider serviceProvider)
		{
			if (owner == null) throw new ArgumentNullException("owner");
			if (serviceProvider == null) throw new ArgumentNullException("serviceProvider");
			bool activateFlag = false;
			if (ServiceProvider == null)
			{
				Owner = owner;
				ServiceProvider = serviceProvider;
				UndoService = ServiceProvider.GetEcoService<IUndoService>();
				activateFlag = true;
			}
			else
			{
				if (owner != Owner) throw new ArgumentException("Cannot change Owner");
				if (serviceProvider != ServiceProvider) throw new ArgumentException("Cannot change ServiceProvider");
			}
			if (String.IsNullOrEmpty(UndoBlockName))
				CreateUndoBlock();
			HookFormEvents();
			if (activateFlag && Activated != null)
				Activated(this, EventArgs.Empty);
			Trace.WriteLine(Owner.Name + " via Activate()");
		}

		/// <summary>
		/// Check all active DirtyObjectCatchers for new dirty objects
		/// </summary>
		public static void CheckForChanges()
		{
			// Runs the check at once instead of waiting for an idle notification.
			foreach (DirtyObjectCatcher catcher in Instances)
			{
				catcher.CheckDirtyListChanged(null, EventArgs.Empty);
			}
		}

		private void CreateUndoBlock()
		{
			// A fresh GUID keeps this block's name distinct from the blocks of other catchers in
			// the same undo service.
			UndoBlockName = Guid.NewGuid().ToString();
			UndoService.StartUndoBlock(UndoBlockName);
			UndoService.UndoList[UndoBlockName].Subscribe(Subscriber.AsISubscriber());
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Leaving the instance in the static list would keep it reachable by
				// CheckForChanges after disposal.
				Instances.Remove(this);
				KillUndoBlock();
				KillRedoBlock();
			}
		}

		/// <summary>
		/// Redo changes made since last save/undo/update.
		/// </summary>
		public void RedoChanges()
		{
			if (!CanRedo)
				throw new InvalidOperationException("Cannot redo changes");
			// The current block is empty because CanRedo checks that. It is removed, and the
			// redone block's name takes its place as this catcher's undo block.
			RedoingChanges = true;
			UndoService.UndoList.RemoveBlock(UndoBlockName);
			UndoService.RedoBlock(RedoBlockName);
			UndoBlockName = RedoBlockName;
			RedoBlockName = null;
			if (DirtyListChanged != null)
				DirtyListChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Save changes to target IUndoBlock
		/// </summary>
		/// <param name="targetUndoBlock">Target undo block, use otherDirtyObjectCatcher to save changes to another dirtyObjectCatcher</param>
		public void SaveChanges(IUndoBlock targetUndoBlock)
		{
			if (targetUndoBlock == null)
				throw new ArgumentNullException("targetUndoBlock");
			// Moves this catcher's changes into the target block. The redo block is then dropped
			// and a new empty block is started, since the merged changes now belong to the target.
			UndoService.UndoList.MergeBlocks(targetUndoBlock.Name, UndoBlockName);
			KillRedoBlock();
			KillUndoBlock();
			CreateUndoBlock();
		}

		/// <summary>
		/// Save changes to another DirtyObjectCatcher
		/// </summary>
		/// <param name="targetDirtyObjectCatcher">Target dirty object catcher</param>
		public void SaveChanges(DirtyObjectCatcher targetDirtyObjectCatcher)
		{
			if (targetDirtyObjectCatcher == null)
				throw new ArgumentNullException("targetDirtyObjectCatcher");
			SaveChanges(UndoService.UndoList[targetDirtyObjectCatcher.UndoBlockName]);
			KillRedoBlock();
			KillUndoBlock();
			CreateUndoBlock();
		}

		/// <summary>
		/// Undo all changes (since last update/undo/redo)
		/// </summary>
		public void UndoChanges()
		{
			// The undone block's name becomes the redo block, and a new empty block receives
			// further edits.
			KillRedoBlock();
			UndoService.UndoBlock(UndoBlockName);
			RedoBlockName = UndoBlockName;
			CreateUndoBlock();
			if (DirtyListChanged != null)
				DirtyListChanged(this, EventArgs.Empty);
		}

		private void ActivateUndoBlock()
		{
			// Called on every show and activation, so the active form's block is the top of the
			// undo list.
			UndoService.UndoList.MoveToTop(UndoBlockName);
		}

		private void HookFormEvents()
		{
			// Removing first keeps repeated calls, from Activate and from Shown, from attaching
			// each handler twice. Removing a delegate that is not attached does nothing.
			UnHookFormEvents();
			Owner.FormClosed += new FormClosedEventHandler(Owner_FormClosed);
			Owner.Shown += new EventHandler(Owner_Shown);
			Owner.Activated += new EventHandler(Owner_Activated);
			// MDI children are not always activated individually when the parent gains focus, so
			// the parent's events are watched as well.
			if (Owner.MdiParent != null)
			{
				Owner.MdiParent.Activated += new EventHandler(MdiParent_Activated);
				Owner.MdiParent.MdiChildActivate += new EventHandler(MdiParent_MdiChildActivate);
			}
		}

		private void UnHookFormEvents()
		{
			Owner.FormClosed -= new FormClosedEventHandler(Owner_FormClosed);
			Owner.Shown -= new EventHandler(Owner_Shown);
			Owner.Activated -= new EventHandler(Owner_Activated);
			if (Owner.MdiParent != null)
			{
				Owner.MdiParent.Activated -= new EventHandler(MdiParent_Activated);
				Owner.MdiParent.MdiChildActivate -= new EventHandler(MdiParent_MdiChildActivate);
			}
		}

		private void MdiParent_MdiChildActivate(object sender, EventArgs e)
		{
			// The sender is the MDI parent; only the catcher whose owner is now the active child
			// moves its block to the top.
			Form form = (Form) sender;
			if (form.ActiveMdiChild == Owner)
			{
				Trace.WriteLine(Owner.Name + " via MdiChildActivate");
				ActivateUndoBlock();
			}
		}

		private void MdiParent_Activated(object sender, EventArgs e)
		{
			Form form = (Form) sender;
			Trace.WriteLine(form.Name + ".Activated");
			if (form.ActiveMdiChild == Owner)
			{
				Trace.WriteLine(Owner.Name + " via MdiParent.Activate");
				ActivateUndoBlock();
			}
		}

		private void Owner_Shown(object sender, EventArgs e)
		{
			// Hooking again here picks up an MdiParent that was assigned after Activate ran.
			HookFormEvents();
			Trace.WriteLine(Owner.Name + " via Shown");
			ActivateUndoBlock();
		}

		private void Owner_Activated(object sender, EventArgs e)
		{
			Trace.WriteLine(Owner.Name + " via Activate");
			ActivateUndoBlock();
		}

		private void Owner_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After the optional undo, both blocks are removed so that nothing of this form stays
			// in the undo service.
			if (UndoChangesOnFormClose)
				UndoChanges();
			KillRedoBlock();
			KillUndoBlock();
			UnHookFormEvents();
		}

		private void Subscriber_Receive(object sender, EventArgs e)
		{
			// Defers the check until the application is idle, so a burst of changes is counted
			// once the edits settle.
			Application.Idle += new EventHandler(CheckDirtyListChanged);
		}

		private void CheckDirtyListChanged(object sender, EventArgs e)
		{
			// The handler detaches itself, so each subscription makes it run once.
			Application.Idle -= new EventHandler(CheckDirtyListChanged);
			if (UndoBlock != null)
			{
				int count = UndoBlock.GetChangedObjects().Count;
				if (count != LastDirtyObjectCount)
				{
					// A new edit after an undo makes the redo block stale, so it is discarded
					// unless the change came from RedoChanges itself.
					if (count > 0 && !RedoingChanges)
						KillRedoBlock();
					LastDirtyObjectCount = count;
					if (DirtyListChanged != null)
						DirtyListChanged(this, EventArgs.Empty);
				}
			}
			// Reset on every check, so the flag covers only the first check after a redo.
			RedoingChanges = false;
		}

		private void KillRedoBlock()
		{
			if (!(String.IsNullOrEmpty(RedoBlockName) || UndoService.RedoList.IndexOf(RedoBlockName) <= -1))
				UndoService.RedoList.RemoveBlock(RedoBlockName);
			RedoBlockName = null;
		}

		private void KillUndoBlock()
		{
			if (UndoBlock != null)
				UndoService.UndoList.RemoveBlock(UndoBlockName);
			UndoBlockName = null;
		}

		/// <summary>
		/// The dictionary serves as a set of every object changed in the blocks of the list, except
		/// the blocks to ignore.
		/// </summary>
		private void AddObjectsFromUndoList(Dictionary<IObject, bool> objectsInOtherUndoBlocks, IUndoBlockList undoBlockList, List<IUndoBlock> blocksToIgnore)
		{
			foreach (IUndoBlock block in undoBlockList)
			{
				if (blocksToIgnore.IndexOf(block) == -1)
				{
					foreach (IObject obj in block.GetChangedObjects())
					{
						objectsInOtherUndoBlocks[obj] = true;
					}
				}
			}
		}

		/// <summary>
		/// Throws if any object about to be saved is also changed in an undo or redo block
		/// belonging to something else. For example, if objects A and B are to be saved and another
		/// form's block has changed B, the exception carries a list holding B. This catcher's own
		/// blocks and the additional block are not counted as conflicts.
		/// </summary>
		private void CheckForInconsistency(IObjectList objectsToUpdate, IUndoBlock additionalUndoBlock)
		{
			IUndoService undoService = ServiceProvider.GetEcoService<IUndoService>();
			// The work is done on a clone so that the caller's list is left intact.
			IObjectList objectsToUpdateClone = (IObjectList) objectsToUpdate.CloneValue(false);
			List<IUndoBlock> blocksToIgnore = new List<IUndoBlock>(3);
			if (additionalUndoBlock != null)
				blocksToIgnore.Add(additionalUndoBlock);
			if (UndoBlock != null)
				blocksToIgnore.Add(UndoBlock);
			if (RedoBlock != null)
				blocksToIgnore.Add(RedoBlock);
			Dictionary<IObject, bool> objectsInOtherUndoBlocks = new Dictionary<IObject, bool>();
			AddObjectsFromUndoList(objectsInOtherUndoBlocks, undoService.UndoList, blocksToIgnore);
			AddObjectsFromUndoList(objectsInOtherUndoBlocks, undoService.RedoList, blocksToIgnore);
			// Walking backwards keeps RemoveAt from shifting entries that have not been visited
			// yet.
			for (int i = objectsToUpdateClone.Count -1; i >= 0; i--)
			{
				IObject obj = objectsToUpdateClone[i];
				if (!objectsInOtherUndoBlocks.ContainsKey(obj))
					objectsToUpdateClone.RemoveAt(i);
			}
			if (objectsToUpdateClone.Count > 0)
				throw new ConflictingUpdateException("Conflicting update detected", objectsToUpdateClone);
		}

		/// <summary>
		/// Save objects to database
		/// </summary>
		/// <param name="additionalUndoBlock">Include additional undo block in save</param>
		public void UpdateDatabase(IUndoBlock additionalUndoBlock)
		{
			IPersistenceService persistenceService = ServiceProvider.GetEcoService<IPersistenceService>();
			IObjectList objectsToUpdate = ServiceProvider.GetEcoService<IVariableFactoryService>().CreateUntypedObjectList(true);
			// Used as a set to skip duplicates between the two blocks; the values are unused.
			Dictionary<IObject, object> usedObjects = new Dictionary<IObject, object>();
			IObjectList dirtyObjects = DirtyObjects;
			IStateService stateService = ServiceProvider.GetEcoService<IStateService>();
			if (dirtyObjects != null)
			{
				foreach (IObject obj in dirtyObjects)
				{
					if (stateService.IsDirty(obj))
					{
						objectsToUpdate.Add(obj);
						usedObjects.Add(obj, null);
					}
				}
			}
			if (additionalUndoBlock != null)
			{
				foreach (IObject obj in additionalUndoBlock.GetChangedObjects())
				{
					if (!usedObjects.ContainsKey(obj) && stateService.IsDirty(obj))
					{
						objectsToUpdate.Add(obj);
						usedObjects.Add(obj, null);
					}
				}
			}
			usedObjects.Clear();
			// Runs before the count test, so the enclosure can turn an empty list into a non-empty
			// one.
			persistenceService.EnsureEnclosure(objectsToUpdate);
			if (objectsToUpdate.Count > 0)
			{
				if (CheckForConflictOnUpdate)
					CheckForInconsistency(objectsToUpdate, additionalUndoBlock);
				persistenceService.UpdateDatabaseWithList(objectsToUpdate);
			}
			// Runs whether or not anything was saved, so the catcher always ends with a new empty
			// block and no redo.
			KillRedoBlock();
			KillUndoBlock();
			CreateUndoBlock();
		}
		/// <summary>
		/// Save objects to database
		/// </summary>
		public void UpdateDatabase()
		{
			UpdateDatabase(null);
		}
	}
}
