using System.Collections;
using Eco.ObjectRepresentation;
using Eco.Subscription;

namespace Eco.Services
{
	/// <summary>Named blocks of changes that can be undone and redone.</summary>
	public interface IUndoService
	{
		IUndoBlockList UndoList { get; }
		IUndoBlockList RedoList { get; }
		void StartUndoBlock(string name);
		void UndoBlock(string name);
		void RedoBlock(string name);
		/// <summary>Whether the redo list holds a block of that name that can be redone now.</summary>
		bool CanRedoBlock(string name);
		void UndoLatest();
		void RedoLatest();
		void ClearAllUndoBlocks();
	}

	public interface IUndoBlock
	{
		string Name { get; }
		bool ContainsChanges { get; }
		IObjectList GetChangedObjects();
		void Subscribe(ISubscriber subscriber);
	}

	public interface IUndoBlockList : IEnumerable
	{
		int Count { get; }
		IUndoBlock this[int index] { get; }
		IUndoBlock this[string name] { get; }
		int IndexOf(string name);
		void RemoveBlock(string name);
		void MoveToTop(string name);
		void MergeBlocks(string destinationName, string sourceName);
	}
}
