namespace Elrevia.StarTeam
{
	using java.io;
	using System;
	using Elrevia.StarTeam.Util.JSharp;

    /// <summary>
    /// Represents a single email attachment.
    /// </summary>
	public class EmailAttachment : IWrapper
	{
		private com.quavavio.starteam.EmailAttachment m_impl = null;

		public EmailAttachment(com.quavavio.starteam.EmailAttachment impl)
		{
			m_impl = impl;
		}
		
		/// <summary>
		/// Runs before the first use of the type so the Java SDK runtime is set up before any Java
		/// object is made.
		/// </summary>
		static EmailAttachment()
		{
			SDKWrapper.Init();
		}

		/// <exclude/>
		public static EmailAttachment Wrap(com.quavavio.starteam.EmailAttachment impl)
		{
			if (impl != null)
				return new EmailAttachment(impl);
			else
				return null;
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		/// <exclude/>
        public static implicit operator com.quavavio.starteam.EmailAttachment(EmailAttachment arg)
		{
			// A null wrapper converts to a null Java reference, so null can be passed straight
			// through to SDK calls.
			return (arg == null) ? null : arg.m_impl;
		}
		
		/// <summary>Returns a string representation of this attachment.</summary>
		public override string ToString()
		{
			// ToString, Equals and GetHashCode all defer to the Java object and throw if this was
			// built around a null reference.
			return m_impl.ToString();
		}
		
		/// <summary>Compares this attachment to the specified object.</summary>
		public override bool Equals(object obj)
		{
			EmailAttachment other = obj as EmailAttachment;
			// Equality follows the Java object, so two wrappers around equal Java attachments are
			// equal.
			return (other == null) ? false : m_impl.Equals((com.quavavio.starteam.EmailAttachment)other);
		}

		/// <summary>Returns the hash code for this attachment.</summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// Creates an instance of <see cref="EmailAttachment"/> using the specified file, name, and content type.
		/// </summary>
		/// <param name="source">The file the attachment should point to.</param>
		/// <param name="name">The name of the attachment.</param>
		/// <param name="contentType">The content type of the attachment.</param>
		public EmailAttachment(System.IO.FileInfo source, string name, string contentType)
		{
			// The .NET file is adapted to a java.io.File; name and content type are passed to the
			// SDK unchanged.
			m_impl = new com.quavavio.starteam.EmailAttachment((java.io.File)new FileAdapter(source), name, contentType);
		}
	}
}
