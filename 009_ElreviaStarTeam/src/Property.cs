/*
 * Wraps a property object from the underlying implementation, held in m_impl, so .NET code can
 * read its flags, type code, names, enumeration data and default value. The static constructor
 * runs SDKWrapper.Init before the type is first used. Every member forwards to m_impl inside a
 * handler that turns a Java Throwable into what Wrapper.Wrap returns. Object arguments are
 * unwrapped with Wrapper.Unwrap before the call, object results are wrapped on the way back, and
 * typed results go through the matching Wrap factory. Equality, hashing and ToString defer to the
 * implementation, and the nested Types class lists fixed integer codes.
 */
using System;
namespace Elrevia.StarTeam
{
	public class Property : Elrevia.StarTeam.Util.JSharp.IWrapper {
		/// <summary>
		/// Runs once before the first instance is created or any static member is used, so the SDK
		/// is initialised even when a static method such as AreValuesEqual is the first call.
		/// </summary>
		static Property () { SDKWrapper.Init(); }
		/// <summary>
		/// Reachable only through IWrapper; yields the implementation object itself.
		/// </summary>
		object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap () { return (m_impl); }
		public override string ToString () { return m_impl.ToString(); }
		/// <summary>
		/// Two wrappers are equal when their implementation objects are equal, so separate Wrap
		/// calls around one object compare equal; anything that is not a Property, including null,
		/// is unequal.
		/// </summary>
		public override bool Equals (object obj)
		{
			Property other = obj as Property;
			return ((other != null) &&
				((object) m_impl).Equals (((com.quavavio.starteam.Property) other)));
		}
		/// <summary>
		/// Hashing the implementation object keeps hash codes consistent with Equals.
		/// </summary>
		public override int GetHashCode () { return ((object) m_impl).GetHashCode(); }
		public static implicit operator com.quavavio.starteam.Property (Property arg)
		{ return ((arg != null) ?
				arg.m_impl :
				null);
		}

		/// <summary>
		/// The object every member forwards to; in this class only the constructor assigns it.
		/// </summary>
		private com.quavavio.starteam.Property m_impl = null;
		public
		Property (com.quavavio.starteam.Property impl)
		{ m_impl = impl; }

		/// <summary>
		/// A null implementation gives null, not a wrapper around null.
		/// </summary>
		public static Property Wrap (com.quavavio.starteam.Property impl)
		{ return ((impl != null) ?
				new Property (impl) :
				null);
		}

		// Methods
		public virtual object
		Clone ()
		{
			try {
				// The clone is made through the implementation's ICloneable and then passed to the
				// generic Wrapper.Wrap, so the static result type is object; Copy below returns a
				// typed Property instead.
				return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (((System.ICloneable)m_impl).Clone());
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual string
		GetDisplayValue (object value)
		{
			try {
				// The value is unwrapped first so the implementation receives its own types rather
				// than .NET wrappers.
				return m_impl.getDisplayValue (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap (value));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual bool
		IsEqualTo (Property property)
		{
			try {
				// The argument goes through the implicit operator, so a null Property reaches the
				// implementation as null.
				return m_impl.isEqualTo (((com.quavavio.starteam.Property) property));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual Property
		Copy ()
		{
			try {
				return Elrevia.StarTeam.Property.Wrap (m_impl.copy());
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual object
		Coerce (object value)
		{
			try {
				// Unwrap in, wrap out: the argument is put into implementation form, and the
				// coerced result is wrapped back before returning.
				return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (m_impl.coerce (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap (value)));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual bool
		IsInstance (object _object)
		{
			try {
				// The candidate is unwrapped first, so a wrapper and the implementation object it
				// holds are tested alike.
				return m_impl.isInstance (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap (_object));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual bool
		GetEnumDisabled (int code)
		{
			try {
				return m_impl.getEnumDisabled (code);
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual Translations
		GetEnumTranslations (int code)
		{
			try {
				// The translations object is wrapped into its .NET type on every call.
				return Elrevia.StarTeam.Translations.Wrap (m_impl.getEnumTranslations (code));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual string
		GetEnumDisplayName (int code)
		{
			try {
				return m_impl.getEnumDisplayName (code);
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public static PropertyCollection
		ResolveAllDependencies (PropertyCollection props)
		{
			try {
				// The collection converts through its implicit operator, which rebuilds its
				// implementation array if it was modified; the resulting array is wrapped, and a
				// null result becomes null.
				return Elrevia.StarTeam.PropertyCollection.Wrap (com.quavavio.starteam.Property.resolveAllDependencies (((com.quavavio.starteam.Property[]) props)));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public static bool
		AreValuesEqual (object v1, object v2)
		{
			try {
				// Static comparison of two raw values; both sides are unwrapped so wrappers and
				// implementation objects are compared in the same form.
				return com.quavavio.starteam.Property.areValuesEqual (Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap (v1), Elrevia.StarTeam.Util.JSharp.Wrapper.Unwrap (v2));
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		//Properties

		public bool
		IsHeader {
			get {
				try {
					return m_impl.isHeader();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsTimeTruncated {
			get {
				try {
					return m_impl.isTimeTruncated();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		TypeCode {
			get {
				try {
					return m_impl.getTypeCode();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsGenericCalculated {
			get {
				try {
					return m_impl.isGenericCalculated();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public string
		DisplayName {
			get {
				try {
					return m_impl.getDisplayName();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsUserCustomized {
			get {
				try {
					return m_impl.isUserCustomized();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsUserModifiable {
			get {
				try {
					return m_impl.isUserModifiable();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsCalculated {
			get {
				try {
					return m_impl.isCalculated();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsClientCalculated {
			get {
				try {
					return m_impl.isClientCalculated();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		MaxLength {
			get {
				try {
					return m_impl.getMaxLength();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsAdvanced {
			get {
				try {
					return m_impl.isAdvanced();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public PropertyCollection
		DependentProperties {
			get {
				try {
					// A null array from the implementation yields null here, not an empty
					// collection, because PropertyCollection.Wrap maps null to null.
					return Elrevia.StarTeam.PropertyCollection.Wrap (m_impl.getDependentProperties());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsRevisionIndependent {
			get {
				try {
					return m_impl.isRevisionIndependent();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsUserDefined {
			get {
				try {
					return m_impl.isUserDefined();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public Type
		Type {
			get {
				try {
					// Type here is this namespace's Type class, not System.Type; its Wrap factory
					// builds the wrapper.
					return Elrevia.StarTeam.Type.Wrap (m_impl.getType());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsServerCalculated {
			get {
				try {
					return m_impl.isServerCalculated();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		ClassIDOfValue {
			get {
				try {
					return m_impl.getClassIDOfValue();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsStored {
			get {
				try {
					return m_impl.isStored();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsRestricted {
			get {
				try {
					return m_impl.isRestricted();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public string
		Name {
			get {
				try {
					return m_impl.getName();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		ID {
			get {
				try {
					return m_impl.getID();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsDescriptor {
			get {
				try {
					return m_impl.isDescriptor();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsDisabled {
			get {
				try {
					return m_impl.isDisabled();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsViewSpecific {
			get {
				try {
					return m_impl.isViewSpecific();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsRequired {
			get {
				try {
					return m_impl.isRequired();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsSysDefined {
			get {
				try {
					return m_impl.isSysDefined();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public EnumeratedValueCollection
		EnumeratedValues {
			get {
				try {
					// The implementation's enumerated values are wrapped into the collection type
					// on each read.
					return Elrevia.StarTeam.EnumeratedValueCollection.Wrap(m_impl.getEnumeratedValues());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public string
		DebugString {
			get {
				try {
					return m_impl.toDebugString();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public bool
		IsPrimaryDescriptor {
			get {
				try {
					return m_impl.isPrimaryDescriptor();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int[]
		EnumValues {
			get {
				try {
					// The int array is returned exactly as the implementation supplies it, with no
					// wrapping step.
					return m_impl.getEnumValues();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public Translations
		Translations {
			get {
				try {
					return Elrevia.StarTeam.Translations.Wrap (m_impl.getTranslations());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public object
		DefaultValue {
			get {
				try {
					// The default value can be of any type, so it goes through the generic
					// Wrapper.Wrap rather than a typed factory.
					return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (m_impl.getDefaultValue());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}
		// Constants
		public class Types : Elrevia.StarTeam.Util.JSharp.IWrapper {
			/// <summary>
			/// Types repeats the outer class's pattern: its own static constructor runs
			/// SDKWrapper.Init, and it wraps an implementation object with matching Equals, hashing
			/// and conversion.
			/// </summary>
			static Types () { SDKWrapper.Init(); }
			object
			Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap () { return (m_impl); }
			public override string ToString () { return (m_impl.ToString()); }
			public override bool Equals (object obj)
			{
				Property.Types other = obj as Property.Types;
				return ((other != null) &&
					((object) m_impl).Equals (((com.quavavio.starteam.Property.Types) other)));
			}
			public override int GetHashCode () { return (((object) m_impl).GetHashCode()); }
			public static implicit operator com.quavavio.starteam.Property.Types (Property.Types arg)
			{ return ((arg != null) ?
					arg.m_impl :
					null);
			}
			private com.quavavio.starteam.Property.Types m_impl = null;
			/// <summary>
			/// Internal, so only code in this assembly can create a Types wrapper.
			/// </summary>
			internal Types (com.quavavio.starteam.Property.Types impl)
			{ m_impl = impl; }
			/// <summary>
			/// Each code is a fixed constant returned by a static getter, from 0 for UNKNOWN
			/// through 11 for IDARRAY; none of them reads m_impl.
			/// </summary>
			public static int UNKNOWN	{ get { return 0; } }
			public static int INT32	{ get { return 1; } }
			public static int ENUMERATED	{ get { return 2; } }
			public static int USER_ID	{ get { return 3; } }
			public static int OBJECT_ID	{ get { return 4; } }
			public static int COMMENT_ID	{ get { return 5; } }
			public static int FLOAT64	{ get { return 6; } }
			public static int TIME	{ get { return 7; } }
			public static int TEXT	{ get { return 8; } }
			public static int BINARY	{ get { return 9; } }
			public static int VIEW_ID	{ get { return 10; } }
			public static int IDARRAY	{ get { return 11; } }
		}
	}
}
