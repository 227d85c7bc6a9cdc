using System;
using System.Runtime.Serialization;

namespace Eco.Exceptions
{
	/// <summary>How an exception of the framework is to be treated; none at present but the default.</summary>
	[Flags]
	public enum EcoExceptionFlags
	{
		None = 0,
		NONE = None,
		aftNone = None
	}

	/// <summary>The base of the framework's exceptions.</summary>
	[Serializable]
	public class EcoException : Exception
	{
		public EcoException()
		{
		}

		public EcoException(string message) : base(message)
		{
		}

		public EcoException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected EcoException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>A state the framework should never reach: a fault of the framework, not of its user.</summary>
	[Serializable]
	public class EcoInternalErrorException : EcoException
	{
		public EcoInternalErrorException()
		{
		}

		public EcoInternalErrorException(string message) : base(message)
		{
		}

		public EcoInternalErrorException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected EcoInternalErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>The object-relational mapping does not fit the model or the database.</summary>
	[Serializable]
	public class InvalidMappingException : EcoException
	{
		public InvalidMappingException()
		{
		}

		public InvalidMappingException(string message) : base(message)
		{
		}

		public InvalidMappingException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidMappingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
