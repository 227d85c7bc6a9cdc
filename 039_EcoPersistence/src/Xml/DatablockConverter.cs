using System;
using System.Collections;
using System.Globalization;
using System.Xml;

using Eco.DataRepresentation;
using Eco.UmlRt;

namespace Eco.Persistence.Xml
{
	/// <summary>
	/// Converts a Datablock to an XML document and back, for the XML persistence mapper.
	/// The document element is EcoData; it holds one element per object, named after the
	/// object's class (or C&lt;index&gt; when Compact), with the object's key in the attribute id.
	/// Each member stored in the object is a child element named after the member (or
	/// M&lt;index&gt; when Compact): an attribute holds its value as text, a single link holds the
	/// key of the object it points to. A null value is marked with null="true". Members that are
	/// not stored in the object (the many-ends of links) are not written: the mapper derives
	/// them from the ends that are.
	/// </summary>
	public sealed class DatablockConverter
	{
		#region Private parts

		private const string EcoDataName = "EcoData";
		private const string IdName = "id";
		private const string TimestampName = "timestamp";
		private const string NullName = "null";
		private const string ClassName = "class";
		private const string OrderName = "order";
		private const string NameName = "name";

		private readonly IEcoTypeSystem m_TypeSystem;
		private bool m_Compact = false;
		private bool m_DebugMode = true;
		private bool m_StrictParsing = false;

		#endregion

		public DatablockConverter(IEcoTypeSystem typeSystem)
		{
			if (typeSystem == null)
				throw new ArgumentNullException("typeSystem");
			m_TypeSystem = typeSystem;
		}

		#region Public interface

		/// <summary>Whether classes and members are written by their index instead of their name.</summary>
		public bool Compact
		{
			get { return m_Compact; }
			set { m_Compact = value; }
		}

		/// <summary>Whether readable extras are written: the class of each linked object, and the names of compact elements.</summary>
		public bool DebugMode
		{
			get { return m_DebugMode; }
			set { m_DebugMode = value; }
		}

		/// <summary>Whether an element that the model does not know is an error; otherwise it is skipped.</summary>
		public bool StrictParsing
		{
			get { return m_StrictParsing; }
			set { m_StrictParsing = value; }
		}

		public XmlDocument ConvertToXml(Datablock datablock)
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement ecoData = document.CreateElement(EcoDataName);
			document.AppendChild(ecoData);

			foreach (ObjectContents objectContents in datablock)
			{
				// Deleted objects are not written. Reading sets every object to Existing, so a
				// deleted object written here would come back as live.
				if (objectContents.ExistenceState == ExistenceState.Deleted)
					continue;
				ObjectId id = objectContents.ObjectId;
				// ClassId is a position in AllClasses. ClassOf returns null outside 0..Count-1,
				// which makes this an error instead of an index exception.
				IClass c = ClassOf(id.ClassId);
				if (c == null)
					throw new InvalidOperationException(XmlStringRes.UnknownClass(id.ClassId));
				XmlElement objectElement = CreateChild(ecoData, ClassElementName(c), document);
				SetAttribute(objectElement, document, IdName, KeyToString(id.Key));
				if (Compact && DebugMode)
					SetAttribute(objectElement, document, NameName, c.Name);
				// -1 means no timestamp and is not written. On read, a missing attribute leaves
				// the Timestamp as GetEnsuredObjectContents set it.
				if (objectContents.Timestamp != -1)
					SetAttribute(objectElement, document, TimestampName, XmlConvert.ToString(objectContents.Timestamp));

				IStructuralFeatureCollection features = c.AllStructuralFeatures;
				// i is both the member's slot in ObjectContents and its position in
				// AllStructuralFeatures. Compact names (M<i>) rely on the two being the same.
				for (int i = 0; i < features.Count; i++)
				{
					// Unassigned members are not written, so they stay unassigned after reading
					// back.
					if (!objectContents.IsMemberAssigned(i))
						continue;
					IStructuralFeature feature = features[i];
					if (!feature.Persistent || !feature.IsStoredInObject)
						continue;
					WriteMember(objectElement, document, c, feature, i, objectContents.GetMember(i));
				}
			}
			return document;
		}

		public Datablock ConvertToDatablock(XmlDocument document)
		{
			XmlElement ecoData = FindChild(document, EcoDataName);
			if (ecoData == null)
				throw new InvalidOperationException(XmlStringRes.XmlDocumentContainsNoDatablock);

			// First pass: the objects and their classes, so that links can name their targets' classes.
			Hashtable classByKey = new Hashtable();
			ArrayList objectElements = new ArrayList();
			ArrayList objectClasses = new ArrayList();
			foreach (XmlNode node in ecoData.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				// AutoIncValues holds no object. It is skipped before the class lookup so that
				// StrictParsing does not reject it.
				if (element == null || element.Name == "AutoIncValues")
					continue;
				IClass c = ClassByElementName(element.Name);
				if (c == null)
				{
					if (StrictParsing)
						throw new InvalidOperationException(XmlStringRes.UnknownClass(element.Name));
					continue;
				}
				string key = element.GetAttribute(IdName);
				// An empty id fails here. A non-integer id fails later in MakeId, with the same
				// message.
				if (key.Length == 0)
					throw new InvalidOperationException(XmlStringRes.ObjectWithNoId(element.Name));
				classByKey[key] = c;
				objectElements.Add(element);
				objectClasses.Add(c);
			}

			Datablock datablock = new Datablock();
			for (int n = 0; n < objectElements.Count; n++)
			{
				XmlElement element = (XmlElement)objectElements[n];
				IClass c = (IClass)objectClasses[n];
				ObjectContents objectContents = datablock.GetEnsuredObjectContents(MakeId(element.GetAttribute(IdName), c));
				objectContents.ExistenceState = ExistenceState.Existing;
				string timestamp = element.GetAttribute(TimestampName);
				if (timestamp.Length != 0)
					objectContents.Timestamp = XmlConvert.ToInt32(timestamp);

				foreach (XmlNode memberNode in element.ChildNodes)
				{
					XmlElement memberElement = memberNode as XmlElement;
					if (memberElement == null)
						continue;
					IStructuralFeature feature = FeatureByElementName(c, memberElement.Name);
					if (feature == null)
					{
						if (StrictParsing)
							throw new InvalidOperationException(XmlStringRes.UnknownAttribute(c.Name, memberElement.Name));
						continue;
					}
					// Many-ends are ignored on read as on write. Any written by hand are dropped,
					// even with StrictParsing.
					if (!feature.Persistent || !feature.IsStoredInObject)
						continue;
					int index = feature.IndexInAllStructuralFeatures;
					IAssociationEnd associationEnd = feature as IAssociationEnd;
					if (associationEnd != null)
					{
						object link = ReadLink(c, associationEnd, memberElement, classByKey);
						// Null comes back only for a target that is unknown in non-strict mode,
						// and leaves the member unassigned. A null="true" link is set as an end
						// with no id.
						if (link != null)
							objectContents.SetMember(index, link);
					}
					else
						objectContents.SetMember(index, ReadAttribute(c, feature, memberElement));
				}
			}
			return datablock;
		}

		/// <summary>Whether the document is one this converter wrote (its document element is EcoData).</summary>
		public bool ContainsEcoData(XmlDocument document)
		{
			return FindChild(document, EcoDataName) != null;
		}

		/// <summary>The first child element of <paramref name="parent"/> named <paramref name="name"/>, or null.</summary>
		public XmlElement FindChild(XmlNode parent, string name)
		{
			if (parent == null)
				return null;
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element != null && element.Name == name)
					return element;
			}
			return null;
		}

		public XmlElement CreateChild(XmlNode parent, string name, XmlDocument document)
		{
			XmlElement child = document.CreateElement(name);
			parent.AppendChild(child);
			return child;
		}

		public void SetAttribute(XmlNode node, XmlDocument document, string name, string value)
		{
			XmlAttribute attribute = document.CreateAttribute(name);
			attribute.Value = value;
			node.Attributes.Append(attribute);
		}

		/// <summary>The class a compact element name (C&lt;index&gt;, or the bare index) stands for, or null.</summary>
		public IClass GetClassById(string id)
		{
			if (id == null)
				return null;
			// "C12" and "12" both give class 12. "C", "Customer" or "-x" give null.
			string digits = id.StartsWith("C") ? id.Substring(1) : id;
			int index;
			if (!int.TryParse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
				return null;
			return ClassOf(index);
		}

		/// <summary>
		/// The attribute a member name stands for when the class does not know it by name: a
		/// compact name (M&lt;index&gt;), or a name in other case.
		/// </summary>
		public IAttribute GetAttributeByName(IClass c, string className, string attributeName)
		{
			if (c == null)
			{
				if (StrictParsing)
					throw new InvalidOperationException(XmlStringRes.UnknownClass(className));
				return null;
			}
			IAttribute attribute = FeatureByElementName(c, attributeName) as IAttribute;
			if (attribute == null && StrictParsing)
				throw new InvalidOperationException(XmlStringRes.UnknownAttribute(className, attributeName));
			return attribute;
		}

		#endregion

		#region Private parts

		private IClass ClassOf(int classId)
		{
			IClassCollection classes = m_TypeSystem.AllClasses;
			// Range check so that a stray number in an element name gives null, not an exception.
			if (classId < 0 || classId >= classes.Count)
				return null;
			return classes[classId];
		}

		private string ClassElementName(IClass c)
		{
			// MakeId stores InternalIndex as the ClassId, and ClassOf reads it back as a position
			// in AllClasses. A round trip needs InternalIndex to equal that position.
			return Compact ? "C" + c.InternalIndex.ToString(CultureInfo.InvariantCulture) : c.Name;
		}

		private string MemberElementName(IStructuralFeature feature, int index)
		{
			return Compact ? "M" + index.ToString(CultureInfo.InvariantCulture) : feature.Name;
		}

		private IClass ClassByElementName(string name)
		{
			IClass c = m_TypeSystem.AllClasses.GetItemByName(name);
			if (c == null)
				c = GetClassById(name);
			return c;
		}

		private static IStructuralFeature FeatureByElementName(IClass c, string name)
		{
			IStructuralFeatureCollection features = c.AllStructuralFeatures;
			// Order matters: exact name, then M<index>, then the name ignoring case. A feature
			// literally named "M3" wins over index 3.
			IStructuralFeature feature = features.GetItemByName(name);
			if (feature != null)
				return feature;
			if (name.StartsWith("M"))
			{
				int index;
				if (int.TryParse(name.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index < features.Count)
					return features[index];
			}
			foreach (IStructuralFeature candidate in features)
			{
				if (string.Compare(candidate.Name, name, true, CultureInfo.InvariantCulture) == 0)
					return candidate;
			}
			return null;
		}

		private void WriteMember(XmlElement objectElement, XmlDocument document, IClass c, IStructuralFeature feature, int index, object value)
		{
			XmlElement memberElement = CreateChild(objectElement, MemberElementName(feature, index), document);
			if (Compact && DebugMode)
				SetAttribute(memberElement, document, NameName, feature.Name);
			if (feature is IAssociationEnd)
			{
				SingleAssociationEnd link = value as SingleAssociationEnd;
				// A link member must hold a SingleAssociationEnd or nothing. Any other value is an
				// error, not written as text.
				if (value != null && link == null)
					throw new InvalidOperationException(XmlStringRes.UnableToHandleAttribute(c.Name, feature.Name, value.GetType().Name, index, KeyToString(null)));
				// A missing end and an end with no id are both written as null. Both read back as
				// an end with no id.
				if (link == null || link.Id == null)
				{
					SetAttribute(memberElement, document, NullName, "true");
					return;
				}
				if (DebugMode)
				{
					IClass target = ClassOf(link.Id.ClassId);
					if (target != null)
						SetAttribute(memberElement, document, ClassName, target.Name);
				}
				// -1 means unordered and is not written. ReadLink gives -1 again when the
				// attribute is absent.
				if (link.OrderNo != -1)
					SetAttribute(memberElement, document, OrderName, XmlConvert.ToString(link.OrderNo));
				memberElement.InnerText = KeyToString(link.Id.Key);
				return;
			}
			if (value == null)
			{
				SetAttribute(memberElement, document, NullName, "true");
				return;
			}
			try
			{
				memberElement.InnerText = ValueToString(value);
			}
			catch (Exception e)
			{
				throw new InvalidOperationException(XmlStringRes.UnableToHandleAttribute(c.Name, feature.Name, value.GetType().Name, index, e.Message), e);
			}
		}

		private object ReadLink(IClass c, IAssociationEnd associationEnd, XmlElement memberElement, Hashtable classByKey)
		{
			if (memberElement.GetAttribute(NullName) == "true")
				return new SingleAssociationEnd(null, -1);
			// Trimmed so that whitespace from indented output does not become part of the key.
			string key = memberElement.InnerText.Trim();
			IClass target = (IClass)classByKey[key];
			// The class attribute is written only in DebugMode. Without it, a link to an object
			// outside the file is dropped, or rejected when strict.
			if (target == null)
			{
				// An object that is not in the file: its class is the one the link names, if any.
				string className = memberElement.GetAttribute(ClassName);
				if (className.Length != 0)
				{
					target = ClassByElementName(className);
					if (target == null)
						throw new InvalidOperationException(XmlStringRes.UnknownAssociatedType(c.Name, associationEnd.Name, className));
				}
				else
				{
					if (StrictParsing)
						throw new InvalidOperationException(XmlStringRes.UnknownLink(c.Name, associationEnd.Name));
					return null;
				}
			}
			IClass expected = associationEnd.Type_ as IClass;
			// A target whose class is not the end's type or a subclass of it is rejected rather
			// than stored.
			if (expected != null && !target.EcoClass.IsA(expected))
				throw new InvalidOperationException(XmlStringRes.InvalidAssociatedType(c.Name, associationEnd.Name, target.Name, expected.Name));
			int orderNo = -1;
			string order = memberElement.GetAttribute(OrderName);
			if (order.Length != 0)
				orderNo = XmlConvert.ToInt32(order);
			return new SingleAssociationEnd(MakeId(key, target), orderNo);
		}

		private object ReadAttribute(IClass c, IStructuralFeature feature, XmlElement memberElement)
		{
			if (memberElement.GetAttribute(NullName) == "true")
				return null;
			// The feature's type decides the parse. Without one, the stream type is used; without
			// either, the text is kept as a string.
			Type type = feature.Type_ == null ? null : feature.Type_.ObjectType;
			if (type == null && feature.EcoStructuralFeature != null)
				type = feature.EcoStructuralFeature.StreamType;
			string text = memberElement.InnerText;
			try
			{
				return StringToValue(text, type);
			}
			catch (Exception e)
			{
				throw new InvalidOperationException(XmlStringRes.UnableToHandleAttribute(c.Name, feature.Name, type == null ? string.Empty : type.Name, text, e.Message), e);
			}
		}

		private static ObjectId MakeId(string key, IClass c)
		{
			int intKey;
			// Keys must be Int32 text in invariant form, e.g. "42". "4.2" or "" are errors.
			if (!int.TryParse(key, NumberStyles.Integer, CultureInfo.InvariantCulture, out intKey))
				throw new InvalidOperationException(XmlStringRes.ObjectWithNoId(c.Name));
			return new DefaultId(intKey, c.InternalIndex);
		}

		private static string KeyToString(object key)
		{
			return key == null ? string.Empty : Convert.ToString(key, CultureInfo.InvariantCulture);
		}

		private static string ValueToString(object value)
		{
			// The specific types come before IConvertible, since DateTime, bool, enums, double and
			// float are IConvertible too and would otherwise take the culture-free generic form.
			if (value is string)
				return (string)value;
			// RoundtripKind keeps the DateTimeKind, so UTC, local and unspecified values read back
			// with the same Kind.
			if (value is DateTime)
				return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
			if (value is TimeSpan)
				return XmlConvert.ToString((TimeSpan)value);
			if (value is bool)
				return XmlConvert.ToString((bool)value);
			if (value is byte[])
				return Convert.ToBase64String((byte[])value);
			if (value is Guid)
				return ((Guid)value).ToString("D");
			// Enums are written by name. Enum.Parse reads the name back, case-sensitively.
			if (value is Enum)
				return value.ToString();
			// XmlConvert writes infinities and NaN as INF, -INF and NaN. StringToValue reads them
			// with XmlConvert, which Convert.ChangeType would not accept.
			if (value is double)
				return XmlConvert.ToString((double)value);
			if (value is float)
				return XmlConvert.ToString((float)value);
			if (value is IConvertible)
				return ((IConvertible)value).ToString(CultureInfo.InvariantCulture);
			throw new NotSupportedException(value.GetType().FullName);
		}

		private static object StringToValue(string text, Type type)
		{
			// A string or object member takes the text as is, including surrounding whitespace.
			if (type == null || type == typeof(string) || type == typeof(object))
				return text;
			// Nullable members parse as their underlying type. A null value was already handled by
			// the null attribute.
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null)
				type = underlying;
			if (type == typeof(DateTime))
				return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
			if (type == typeof(TimeSpan))
				return XmlConvert.ToTimeSpan(text);
			if (type == typeof(bool))
				return XmlConvert.ToBoolean(text);
			if (type == typeof(byte[]))
				return Convert.FromBase64String(text);
			if (type == typeof(Guid))
				return new Guid(text);
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(double))
				return XmlConvert.ToDouble(text);
			if (type == typeof(float))
				return XmlConvert.ToSingle(text);
			if (typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			throw new NotSupportedException(type.FullName);
		}

		#endregion
	}
}
