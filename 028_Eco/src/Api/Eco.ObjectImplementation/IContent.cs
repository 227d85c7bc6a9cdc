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
		object get_MemberByIndex(int index);
		void set_MemberByIndex(int index, object value);
	}

	/// <summary>
	/// Implemented by the code of a class that serves its members itself: the framework reads a
	/// member through it by loopback index.
	/// </summary>
	public interface ILoopBack
	{
		object get_MemberByIndex(int index);
		void set_MemberByIndex(int index, object value);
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
	}
}
