// Stand-in for the `Elrevia.Vcl` runtime's Classes-unit interfaces through which a plain .NET Component takes part in the `Elrevia.Vcl` component model (the persistent and component method sets, under their compiled names).
using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>The persistent side: defining streamed properties, the owner in the name path, copying.</summary>
	public interface __n529e580687b6b2426e710764
	{
		void DefineProperties(TFiler Filer);
		MarshalByRefObject GetOwner();
		void AssignTo(MarshalByRefObject Dest);
	}

	/// <summary>The component side: naming, children, streaming and the notifications of the VCL component model.</summary>
	public interface __nee4b568280f14116b953c323
	{
		void SetName(string NewName);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void PaletteCreated();
		void ReadState(TReader Reader);
		void SetChildOrder(Component Child, int Order);
		void Updating();
		void Updated();
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void WriteState(TWriter Writer);
	}
}
