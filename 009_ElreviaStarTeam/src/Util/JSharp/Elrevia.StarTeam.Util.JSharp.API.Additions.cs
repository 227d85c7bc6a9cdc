/*
 * Declares interfaces for unwrapping an object and for finding a type's wrapper type.
 */
using System;
namespace Elrevia.StarTeam.Util.JSharp
{
	using Type = System.Type;
	public interface IWrapper
	{
		Object Unwrap();
	}
	public interface IWrapperFactory
	{
		Type GetWrapperForType( Type t );
	}
}
