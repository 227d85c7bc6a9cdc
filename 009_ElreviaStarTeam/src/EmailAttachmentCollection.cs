namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// An array of email attachments.
	/// </summary>
	public class EmailAttachmentCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Shared zero-length array so an empty wrapper never holds a null backing array; the
		/// conversion never writes into it.
		/// </summary>
		private static readonly com.quavavio.starteam.EmailAttachment[] EMPTY = new com.quavavio.starteam.EmailAttachment[0];

		/// <summary>
		/// Backing Java array, read lazily through the element hooks and replaced only when a
		/// changed collection is converted.
		/// </summary>
		private com.quavavio.starteam.EmailAttachment[] m_impl = EMPTY;
		
		public EmailAttachmentCollection() : base()
		{			
		}

		/// <summary>
		/// A null argument keeps the empty array, so Count is zero instead of throwing.
		/// </summary>
		public EmailAttachmentCollection(com.quavavio.starteam.EmailAttachment[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}

		public EmailAttachmentCollection(EmailAttachmentCollection collection) : base(collection)
		{
		}

		public EmailAttachmentCollection(EmailAttachment[] array) : base(array)
		{
		}

		/// <exclude/>
		public static new EmailAttachmentCollection Wrap(com.quavavio.starteam.EmailAttachment[] impl)
		{
			// Maps null to null, unlike the constructor, so a null result from the SDK stays null.
			if (impl != null)
				return new EmailAttachmentCollection(impl);
			else
				return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			// Wraps on every read; null Java entries come back as null.
			return EmailAttachment.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Items added through IList must be EmailAttachment, or the cast throws.
			return (EmailAttachment)obj;
		}

		object IWrapper.Unwrap()
		{
			// Uses the conversion so that pending .NET edits reach the Java side.
			return (com.quavavio.starteam.EmailAttachment[])this;
		}

#pragma warning disable 1591
        /// <exclude/>
        public static implicit operator com.quavavio.starteam.EmailAttachment[](EmailAttachmentCollection arg)
		{
			// Without changes the original Java array comes back and is shared; after a change a
			// new one is built from the current items.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.EmailAttachment[arg.Count];
				for (int i = 0; i < arg.Count; i++)
					arg.m_impl[i] = (com.quavavio.starteam.EmailAttachment)arg[i];
				// Reset only after every element has been copied, so a failed copy is tried again
				// on the next conversion.
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		/// <exclude/>
		public static implicit operator EmailAttachment[](EmailAttachmentCollection arg)
		{
			// A new array on each call; changes made to it do not come back into the collection.
			EmailAttachment[] array = new EmailAttachment[arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}
#pragma warning restore 1591

		/// <summary>Copies the contents of this collection to the specified array.</summary>
		/// <param name="array">Array to copy elements into.</param>
		/// <param name="index">Index at which to start storing elements.</param>
		public void CopyTo(EmailAttachment[] array, int index)
		{
			((ICollection)this).CopyTo((Array)array, index);
		}

		/// <summary>Gets or sets the attachment at the specified zero-based index.</summary>
		public EmailAttachment this[int index]
		{
			get { return (EmailAttachment)this.GetAt(index); }
			set { this.SetAt(index, value); }
		}
		
		/// <summary>Adds the specified attachment to this collection.</summary>
		/// <param name="value">The attachment to add to this collection.</param>
		/// <returns>The zero-based index at which the attachment was added.</returns>
		public int Add(EmailAttachment value)
		{
            return ((IList)this).Add(value);
		}

		/// <summary>Determines whether this collection contains the specified attachment,
		/// according to the attachment's Equals method if any.</summary>
		/// <param name="value">The attachment to locate in this collection.</param>
		/// <returns>true if the collection contains the attachment; otherwise, false.</returns>
		public bool Contains(EmailAttachment value)
		{
            return ((IList)this).Contains(value);
		}

		/// <summary>Returns the zero-based index of the first occurrence of the specified
		/// attachment within this collection, according to the attachment's Equals method if any.</summary>
		/// <param name="value">The attachment to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of the attachment within the
		/// collection, or -1 if not found.</returns>
		public int IndexOf(EmailAttachment value)
		{
            return ((IList)this).IndexOf(value);
		}

		/// <summary>Inserts the specified attachment into this collection at the specified
		/// zero-based index.</summary>
		/// <param name="index">The zero-based index at which the attachment should be inserted.</param>
		/// <param name="value">The attachment to insert into the collection.</param>
		public void Insert(int index, EmailAttachment value)
		{
            ((IList)this).Insert(index, value);
		}

		/// <summary>Removes the specified attachment from this collection, according to the
		/// attachment's Equals method if any, if the attachment is contained in this collection.</summary>
		/// <param name="value">The attachment to remove from the collection.</param>
		public void Remove(EmailAttachment value)
		{
            ((IList)this).Remove(value);
		}

		/// <summary>Appends all of the elements of the specified collection to
		/// the end of this collection.</summary>
		public EmailAttachmentCollection Append(EmailAttachmentCollection collection)
		{
			base.Append(collection);
			return this;
		}

		/// <summary>Appends all of the elements of the specified array to the end
		/// of this collection.</summary>
		public EmailAttachmentCollection Append(EmailAttachment[] array)
		{
			base.Append(array);
			return this;
		}

		/// <summary>Sorts all elements of this collection using the specified comparer.</summary>
		public EmailAttachmentCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		/// <summary>Reverses all elements of this collection.</summary>
		public EmailAttachmentCollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
