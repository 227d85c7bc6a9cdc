using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.UmlCodeAttributes;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// Reads the model an EcoSpace's packages declare in code into a TMoldModel. A package is a
	/// type marked [UmlElement("Package")] that names its classes and associations with
	/// [UmlMetaAttribute("ownedElement", typeof(X))] (without such attributes, the marked types of
	/// the package's namespace are taken). A class is a type marked [UmlElement]; its superclass is
	/// its base type when that is a class of the model. Its members are its properties marked
	/// [UmlElement] (Index = the loopback index the class's code uses):
	/// <list type="bullet">
	/// <item>an association end when marked [UmlElement("AssociationEnd")], when it carries
	/// [UmlMetaAttribute("association", typeof(A), Index = 0 or 1)], or when its type is a class of
	/// the model or a list of one (a generic list, or a type marked [UmlCollection(typeof(X))]);
	/// its "multiplicity", "aggregation", "ordering" and "navigable" meta attributes are read;</item>
	/// <item>an attribute otherwise: the property's type is the attribute's type (a Nullable one
	/// allows null), and "initialValue" and "length" meta attributes are read.</item>
	/// </list>
	/// An association is a type marked [UmlElement("Association")]; one marked
	/// [UmlElement("AssociationClass")] is also the class of its links. An association end that
	/// only one class declares gets a non-navigable end in the other class. Tagged values come from
	/// [UmlTaggedValue] on every element; "derived" = "True" or a DerivationOCL tag makes a member
	/// derived.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.ReflectionReader")]
	public class ReflectionReader
	{
		private TMoldModel model;
		private Dictionary<Type, TMoldClass> classByType = new Dictionary<Type, TMoldClass>();
		private Dictionary<object, TMoldAssociation> associationByKey = new Dictionary<object, TMoldAssociation>();
		private List<Type> readPackages = new List<Type>();
		/// <summary>Ends read from code whose class at the other side is not known yet: the end and its code type.</summary>
		private List<KeyValuePair<TMoldRole, Type>> pendingTargets = new List<KeyValuePair<TMoldRole, Type>>();

		public const string MetaPackage = "Package";
		public const string MetaAssociation = "Association";
		public const string MetaAssociationClass = "AssociationClass";
		public const string MetaAssociationEnd = "AssociationEnd";

		/// <summary>
		/// Reads one package into the model. Reading several packages into one model is allowed
		/// (each once); links between them are completed as each package comes in.
		/// </summary>
		public void ReadPackage(Type package, TMoldModel Model)
		{
			if (package == null || Model == null)
				return;
			if (model != null && model != Model)
			{
				classByType.Clear();
				associationByKey.Clear();
				readPackages.Clear();
				pendingTargets.Clear();
			}
			model = Model;
			List<Type> classTypes = new List<Type>();
			List<Type> associationTypes = new List<Type>();
			CollectPackage(package, classTypes, associationTypes);
			foreach (Type t in associationTypes)
				EnsureAssociation(t);
			foreach (Type t in classTypes)
				ReadClass(t);
			foreach (Type t in classTypes)
				ReadMembers(t, classByType[t]);
			Complete();
		}

		private void CollectPackage(Type package, List<Type> classTypes, List<Type> associationTypes)
		{
			if (readPackages.Contains(package))
				return;
			readPackages.Add(package);
			ReadTaggedValues(package, model, false);
			List<Type> owned = new List<Type>();
			foreach (UmlMetaAttributeAttribute meta in package.GetCustomAttributes(typeof(UmlMetaAttributeAttribute), false))
			{
				if (meta.Name != "ownedElement")
					continue;
				Type t = meta.Value as Type;
				if (t == null && meta.Value is string)
					t = FindType(package, (string)meta.Value);
				if (t != null && !owned.Contains(t))
					owned.Add(t);
			}
			if (owned.Count == 0)
			{
				foreach (Type t in SafeGetTypes(package.Assembly))
					if (t != package && (t.DeclaringType == package || (t.DeclaringType == null && t.Namespace == package.Namespace))
						&& t.IsDefined(typeof(UmlElementAttribute), false))
						owned.Add(t);
				owned.Sort(delegate(Type a, Type b) { return a.MetadataToken.CompareTo(b.MetadataToken); });
			}
			foreach (Type t in owned)
			{
				string metaType = MetaTypeOf(t);
				if (metaType == MetaPackage)
					CollectPackage(t, classTypes, associationTypes);
				else if (metaType == MetaAssociation)
					associationTypes.Add(t);
				else if (t.IsEnum || t.IsDefined(typeof(UmlCollectionAttribute), false))
					continue;
				else if ((t.IsClass || t.IsInterface) && !classByType.ContainsKey(t) && !classTypes.Contains(t))
				{
					classTypes.Add(t);
					if (metaType == MetaAssociationClass)
						associationTypes.Add(t);
				}
			}
		}

		private static Type[] SafeGetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				List<Type> loaded = new List<Type>();
				foreach (Type t in e.Types)
					if (t != null)
						loaded.Add(t);
				return loaded.ToArray();
			}
		}

		/// <summary>A type named in an attribute by text: as a full name, else in the package's namespace, else nested in it.</summary>
		private static Type FindType(Type package, string name)
		{
			Type t = package.Assembly.GetType(name, false);
			if (t == null && package.Namespace != null)
				t = package.Assembly.GetType(package.Namespace + "." + name, false);
			if (t == null)
				t = package.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic);
			return t;
		}

		private static string MetaTypeOf(MemberInfo member)
		{
			UmlElementAttribute element = (UmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(UmlElementAttribute), false);
			return element == null || element.MetaType == null ? "" : element.MetaType;
		}

		private static IEnumerable<UmlMetaAttributeAttribute> MetaAttributes(MemberInfo member, string name)
		{
			foreach (UmlMetaAttributeAttribute meta in member.GetCustomAttributes(typeof(UmlMetaAttributeAttribute), false))
				if (string.Equals(meta.Name, name, StringComparison.OrdinalIgnoreCase))
					yield return meta;
		}

		private static UmlMetaAttributeAttribute MetaAttribute(MemberInfo member, string name)
		{
			foreach (UmlMetaAttributeAttribute meta in MetaAttributes(member, name))
				return meta;
			return null;
		}

		private static string MetaText(MemberInfo member, string name)
		{
			UmlMetaAttributeAttribute meta = MetaAttribute(member, name);
			return meta == null || meta.Value == null ? null : Convert.ToString(meta.Value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Copies the [UmlTaggedValue]s into the element; the "stereotype" meta attribute and tag
		/// give the stereotype, "constraint" meta attributes give constraints.
		/// </summary>
		private static void ReadTaggedValues(MemberInfo member, TMoldElement element, bool constraints)
		{
			foreach (UmlTaggedValueAttribute tv in member.GetCustomAttributes(typeof(UmlTaggedValueAttribute), false))
				if (tv.Tag != null)
					element[tv.Tag] = tv.Value ?? "";
			string stereotype = MetaText(member, "stereotype");
			if (stereotype == null)
				stereotype = element["stereotype"];
			element.Stereotype = stereotype;
			if (!constraints)
				return;
			int i = 0;
			foreach (UmlMetaAttributeAttribute meta in MetaAttributes(member, "constraint"))
			{
				string body = Convert.ToString(meta.Value, CultureInfo.InvariantCulture) ?? "";
				string name = element.Name + "_Constraint" + (++i).ToString(CultureInfo.InvariantCulture);
				int colon = body.IndexOf(':');
				if (colon > 0 && IsIdentifier(body.Substring(0, colon).Trim()))
				{
					name = body.Substring(0, colon).Trim();
					body = body.Substring(colon + 1).Trim();
				}
				element.Constraints.Add(new TMoldConstraint(name, body, ""));
			}
		}

		internal static bool IsIdentifier(string name)
		{
			if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
				return false;
			foreach (char c in name)
				if (!(char.IsLetterOrDigit(c) || c == '_'))
					return false;
			return true;
		}

		private TMoldAssociation EnsureAssociation(object key)
		{
			TMoldAssociation a;
			if (associationByKey.TryGetValue(key, out a))
				return a;
			Type t = key as Type;
			a = new TMoldAssociation(model, t != null ? t.Name : (string)key);
			if (t != null)
			{
				a.BoxedType = t;
				ReadTaggedValues(t, a, false);
			}
			associationByKey[key] = a;
			return a;
		}

		private void ReadClass(Type t)
		{
			TMoldClass c = new TMoldClass(model, t.Name);
			classByType[t] = c;
			c.ObjectType = t;
			c.IsAbstract = t.IsAbstract || t.IsInterface;
			ReadTaggedValues(t, c, true);
			if (MetaTypeOf(t) == MetaAssociationClass)
			{
				UmlMetaAttributeAttribute meta = MetaAttribute(t, "association");
				object key = meta == null || meta.Value == null ? (object)t : meta.Value;
				EnsureAssociation(key).LinkClass = c;
			}
		}

		private static int DeclarationOrder(PropertyInfo a, PropertyInfo b)
		{
			int ia = LoopbackOf(a);
			int ib = LoopbackOf(b);
			if (ia >= 0 && ib >= 0 && ia != ib)
				return ia.CompareTo(ib);
			return a.MetadataToken.CompareTo(b.MetadataToken);
		}

		private static int LoopbackOf(PropertyInfo p)
		{
			UmlElementAttribute element = (UmlElementAttribute)Attribute.GetCustomAttribute(p, typeof(UmlElementAttribute), false);
			return element == null ? -1 : element.Index;
		}

		private void ReadMembers(Type t, TMoldClass c)
		{
			List<PropertyInfo> properties = new List<PropertyInfo>();
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (p.IsDefined(typeof(UmlElementAttribute), false) && p.GetIndexParameters().Length == 0)
					properties.Add(p);
			properties.Sort(DeclarationOrder);
			foreach (PropertyInfo p in properties)
			{
				if (IsAssociationEnd(p))
					ReadRole(p, c);
				else
					ReadAttribute(p, c);
			}
		}

		private bool IsAssociationEnd(PropertyInfo p)
		{
			string metaType = MetaTypeOf(p);
			if (metaType == MetaAssociationEnd)
				return true;
			if (metaType.Length > 0 && metaType != MetaAssociationEnd)
				return false;
			if (MetaAttribute(p, "association") != null)
				return true;
			return IsModelClassType(p.PropertyType) || IsModelClassType(ElementTypeOf(p.PropertyType));
		}

		private bool IsModelClassType(Type t)
		{
			return t != null && (classByType.ContainsKey(t) || (t.IsDefined(typeof(UmlElementAttribute), false) && !t.IsEnum && MetaTypeOf(t) != MetaPackage && MetaTypeOf(t) != MetaAssociation));
		}

		/// <summary>The element type of a list type: [UmlCollection(typeof(X))], else the argument of a generic enumerable; else null.</summary>
		internal static Type ElementTypeOf(Type listType)
		{
			if (listType == null || listType == typeof(string))
				return null;
			UmlCollectionAttribute collection = (UmlCollectionAttribute)Attribute.GetCustomAttribute(listType, typeof(UmlCollectionAttribute), false);
			if (collection != null)
				return collection.ElementType;
			if (listType.IsArray)
				return listType.GetElementType();
			if (listType.IsGenericType && listType.GetGenericArguments().Length == 1 && typeof(IEnumerable).IsAssignableFrom(listType))
				return listType.GetGenericArguments()[0];
			foreach (Type i in listType.GetInterfaces())
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
					return i.GetGenericArguments()[0];
			return null;
		}

		private static VisibilityKind VisibilityOf(PropertyInfo p)
		{
			MethodInfo getter = p.GetGetMethod(true);
			if (getter == null || getter.IsPublic)
				return VisibilityKind.Public;
			if (getter.IsFamily || getter.IsFamilyOrAssembly)
				return VisibilityKind.Protected;
			if (getter.IsAssembly)
				return VisibilityKind.Package;
			return VisibilityKind.Private;
		}

		private static void ReadMemberCommon(PropertyInfo p, TMoldMember m)
		{
			ReadTaggedValues(p, m, false);
			m.Visibility = VisibilityOf(p);
			int index = LoopbackOf(p);
			if (index >= 0)
				m.LoopbackIndex = index;
			m.DerivationOCL = m["DerivationOCL"];
			string derivedText = MetaText(p, "derived");
			m.Derived = BoldDefaultTaggedValues.TVIsTrue(m["derived"]) || BoldDefaultTaggedValues.TVIsTrue(derivedText) || m.DerivationOCL.Length > 0;
			m.ReverseDerived = m.Derived && BoldDefaultTaggedValues.TVIsTrue(m["DerivedSettable"]);
			m.Persistent = string.Compare(m["persistence"], "transient", StringComparison.OrdinalIgnoreCase) != 0;
			m.DelayedFetch = BoldDefaultTaggedValues.TVIsTrue(m["DelayedFetch"]);
		}

		private void ReadAttribute(PropertyInfo p, TMoldClass c)
		{
			TMoldAttribute a = new TMoldAttribute(c, p.Name);
			ReadMemberCommon(p, a);
			Type type = p.PropertyType;
			Type underlying = Nullable.GetUnderlyingType(type);
			a.BoxedType = underlying ?? type;
			string typeName = MetaText(p, "type");
			if (typeName != null)
				a.TypeName = typeName;
			a.AllowNull = underlying != null || BoldDefaultTaggedValues.TVIsTrue(a["AllowNULL"]);
			string length = MetaText(p, "length");
			if (length == null)
				length = a["Length"];
			int value;
			if (int.TryParse(length, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				a.Length = value;
			string initial = MetaText(p, "initialValue");
			if (initial == null)
				initial = a["InitialValue"];
			a.InitialValue = initial;
		}

		private void ReadRole(PropertyInfo p, TMoldClass c)
		{
			UmlMetaAttributeAttribute meta = MetaAttribute(p, "association");
			TMoldAssociation association;
			int end;
			if (meta != null && meta.Value != null)
			{
				association = EnsureAssociation(meta.Value is Type ? meta.Value : (object)Convert.ToString(meta.Value, CultureInfo.InvariantCulture));
				end = meta.Index;
			}
			else
			{
				association = EnsureAssociation(c.Name + "_" + p.Name);
				end = 0;
			}
			if (end < 0 || end > 1 || association.Roles[end] != null)
				end = association.Roles[0] == null ? 0 : 1;
			TMoldRole r = new TMoldRole(c, p.Name, association);
			if (association.Roles[end] == null)
				association.Roles[end] = r;
			ReadMemberCommon(p, r);
			r.BoxedType = p.PropertyType;
			Type elementType = ElementTypeOf(p.PropertyType);
			Type target = IsModelClassType(p.PropertyType) ? p.PropertyType : elementType;
			string multiplicity = MetaText(p, "multiplicity");
			if (multiplicity == null)
				multiplicity = target == p.PropertyType ? "0..1" : "0..*";
			r.Multiplicity = multiplicity;
			r.Aggregation = ReadAggregation(MetaAttribute(p, "aggregation"));
			string ordering = MetaText(p, "ordering");
			r.Ordered = ordering != null ? ordering.IndexOf("unordered", StringComparison.OrdinalIgnoreCase) < 0 && ordering.IndexOf("ordered", StringComparison.OrdinalIgnoreCase) >= 0 : BoldDefaultTaggedValues.TVIsTrue(r["Ordered"]);
			string navigable = MetaText(p, "navigable");
			if (navigable != null)
				r.Navigable = BoldDefaultTaggedValues.TVIsTrue(navigable);
			string embed = r["Embed"];
			if (embed.Length > 0)
				r.Embed = BoldDefaultTaggedValues.TVIsTrue(embed);
			string deleteAction = r["DeleteAction"];
			if (string.Compare(deleteAction, "Allow", StringComparison.OrdinalIgnoreCase) == 0)
				r.DeleteAction = TDeleteAction.daAllow;
			else if (string.Compare(deleteAction, "Prohibit", StringComparison.OrdinalIgnoreCase) == 0)
				r.DeleteAction = TDeleteAction.daProhibit;
			else if (string.Compare(deleteAction, "Cascade", StringComparison.OrdinalIgnoreCase) == 0)
				r.DeleteAction = TDeleteAction.daCascade;
			if (p.GetSetMethod(true) == null && r.Multi == false && !r.Derived)
				r.Changeability = ChangeableKind.Frozen;
			pendingTargets.Add(new KeyValuePair<TMoldRole, Type>(r, target));
		}

		private static AggregationKind ReadAggregation(UmlMetaAttributeAttribute meta)
		{
			if (meta == null || meta.Value == null)
				return AggregationKind.None;
			if (meta.Value is AggregationKind)
				return (AggregationKind)meta.Value;
			string text = Convert.ToString(meta.Value, CultureInfo.InvariantCulture);
			if (text.IndexOf("Composite", StringComparison.OrdinalIgnoreCase) >= 0)
				return AggregationKind.Composite;
			if (text.IndexOf("Aggregate", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("Shared", StringComparison.OrdinalIgnoreCase) >= 0)
				return AggregationKind.Aggregate;
			return AggregationKind.None;
		}

		/// <summary>
		/// Links what can be linked now: superclasses, and for each association with one end read
		/// and a known class at the other side, the end that class does not declare.
		/// </summary>
		private void Complete()
		{
			foreach (KeyValuePair<Type, TMoldClass> entry in classByType)
			{
				if (entry.Value.SuperClass != null)
					continue;
				for (Type b = entry.Key.BaseType; b != null && b != typeof(object); b = b.BaseType)
				{
					TMoldClass super;
					if (classByType.TryGetValue(b, out super))
					{
						entry.Value.SuperClass = super;
						break;
					}
				}
			}
			foreach (KeyValuePair<TMoldRole, Type> pending in pendingTargets.ToArray())
			{
				TMoldRole r = pending.Key;
				TMoldAssociation a = r.Association;
				int end = a.Roles[0] == r ? 0 : (a.Roles[1] == r ? 1 : -1);
				if (end == -1)
				{
					pendingTargets.Remove(pending);
					continue;
				}
				if (a.Roles[1 - end] != null)
				{
					pendingTargets.Remove(pending);
					continue;
				}
				TMoldClass target;
				if (pending.Value == null || !classByType.TryGetValue(pending.Value, out target))
					continue;
				string name = char.ToLowerInvariant(r.MoldClass.Name[0]) + r.MoldClass.Name.Substring(1);
				if (target.Members.get_ItemsByName(name) != null || name == r.Name)
					name = name + "_" + a.Name;
				TMoldRole other = new TMoldRole(target, name, a);
				other.Navigable = false;
				other.Multiplicity = "0..*";
				other.Persistent = r.Persistent;
				other.Derived = r.Derived;
				other.LoopbackIndex = TMoldMember.NoLoopbackIndex;
				a.Roles[1 - end] = other;
				pendingTargets.Remove(pending);
			}
		}

		/// <summary>The class read for a code type, or null.</summary>
		public TMoldClass ClassOfType(Type t)
		{
			TMoldClass result;
			return t != null && classByType.TryGetValue(t, out result) ? result : null;
		}
	}
}
