using System;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.ObjectImplementation
{
	/// <summary>
	/// The data of an object of a class declared in code, as the class's code reaches it: its
	/// members by their loopback index (the Index of the member's [UmlElement]), and the object as
	/// the framework sees it (AsIObject).
	/// </summary>
	public interface IContent : IObjectProvider
	{
		new IObjectInstance AsIObject();
		object get_MemberByIndex(int index);
		void set_MemberByIndex(int index, object value);
		/// <summary>Called by the class's constructor that takes an IContent: the content has no object of the class yet.</summary>
		void AssertLoopbackUnassigned();
		/// <summary>Called when a new object of the class has its content.</summary>
		void LoopbackValid();
	}

	/// <summary>
	/// Implemented by the code of a class declared in code: its object as the framework sees it
	/// (AsIObject); its members are read through its content by loopback index.
	/// </summary>
	public interface ILoopBack : IObjectProvider
	{
	}

	/// <summary>
	/// Makes the content of a new object of a class declared in code. The code's object is what
	/// the framework then hands out for the object (IObject.AsObject). An object read from
	/// storage is made by the framework through the class's constructor that takes an IContent.
	/// </summary>
	public interface IInternalObjectContentFactory
	{
		IContent CreateContentForNewObject(object frontendObject);
		IContent CreateContentForNewObject(object frontendObject, IClass umlClass);
		/// <summary>The content of a new object of the frontend object's class (its constructor calls this).</summary>
		IContent CreateContent(object frontendObject);
		/// <summary>The constructor of the new object failed: the object is taken out of the space again.</summary>
		void CreateContentFailed(IContent content, object frontendObject);
	}
}
