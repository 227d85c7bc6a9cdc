namespace com.elrevia.starteam.gui.model
{
	using System;
	using com.quavavio.starteam;
	using com.quavavio.util;
	using Type = com.quavavio.starteam.Type;

	/// <summary>
	/// The texts the panes, editors and reports show for SDK objects: type, property, user, view
	/// and catalog names, property values, dates and end-of-line names.
	/// </summary>
	public class SDKDisplayNames
	{
		/// <summary>
		/// Only static members, so the class is never instantiated.
		/// </summary>
		private SDKDisplayNames()
		{
		}

		public static string getTypeDisplayName(Type type)
		{
			return type == null ? "" : type.getDisplayName();
		}

		public static string getPropertyDisplayName(Property prop)
		{
			return prop == null ? "" : prop.getDisplayName();
		}

		public static string getDisplayValue(TypedResource item, Property prop)
		{
			if (item == null || prop == null)
			{
				return "";
			}
			return getObjectDisplay(item.get(prop.getName()), prop);
		}

		public static string getDisplayValue(TypedResource item, string propertyName)
		{
			if (item == null || propertyName == null)
			{
				return "";
			}
			return getDisplayValue(item, item.getType().propertyForName(propertyName));
		}

		public static string getShortDisplayValue(TypedResource item, Property prop)
		{
			string value = getDisplayValue(item, prop);
			// Only the first line is kept: "a\r\nb" shows as "a".
			int eol = value.IndexOfAny(new char[] { '\r', '\n' });
			return eol < 0 ? value : value.Substring(0, eol);
		}

		/// <summary>
		/// A history revision shows a view ID by the name of that view; other values as usual.
		/// </summary>
		public static string getDisplayValueForHistory(TypedResource item, Property prop)
		{
			// A view ID is shown by view name only for an Item whose value is an Integer. Anything
			// else is shown as usual.
			if (item is Item && prop != null && prop.getName().Equals(item.getPropertyNames().VIEW_ID))
			{
				object id = item.get(prop.getName());
				if (id is java.lang.Integer)
				{
					return getViewName(((Item) item).getServer(), ((java.lang.Integer) id).intValue(), false);
				}
			}
			return getDisplayValue(item, prop);
		}

		public static string getShortDisplayValueForHistory(TypedResource item, Property prop)
		{
			string value = getDisplayValueForHistory(item, prop);
			int eol = value.IndexOfAny(new char[] { '\r', '\n' });
			return eol < 0 ? value : value.Substring(0, eol);
		}

		public static string getObjectDisplay(object value, Property prop)
		{
			if (value == null)
			{
				return "";
			}
			if (prop == null)
			{
				return value.ToString();
			}
			// If the property cannot format the value, the value's own ToString is shown instead
			// of an error.
			try
			{
				return prop.getDisplayValue(value);
			}
			catch (System.Exception)
			{
				return value.ToString();
			}
		}

		public static string getEnumDisplayName(Property prop, int value)
		{
			return prop.getEnumDisplayName(value);
		}

		/// <summary>
		/// Numbers and dates line up on the right, text on the left.
		/// </summary>
		public static HAlign getHorizontalAlignment(Property prop)
		{
			// 32-bit integers, 64-bit floats and times line up on the right.
			switch (prop.getTypeCode())
			{
				case Property.Types.INT32:
				case Property.Types.FLOAT64:
				case Property.Types.TIME:
					return HAlign.TRAILING;
				default:
					return HAlign.LEADING;
			}
		}

		public static string getItemPrimaryDisplay(Item item)
		{
			if (item == null)
			{
				return "";
			}
			Property prop = getPrimaryProperty(item.getType());
			// A type with no primary descriptor falls back to the item's ToString.
			return prop == null ? item.ToString() : getDisplayValue(item, prop);
		}

		public static string getItemPrimaryDescriptor(Item item)
		{
			return getItemPrimaryDisplay(item);
		}

		public static string getSecondaryDescriptor(int objectID, Type type, bool refresh)
		{
			Catalog catalog = type.getCatalog();
			if (refresh)
			{
				catalog.refresh();
			}
			// Only the first descriptor that is not the primary one is used. A type with none
			// gives empty text.
			foreach (Property prop in type.getProperties())
			{
				if (prop.isDescriptor() && !prop.isPrimaryDescriptor())
				{
					object value = catalog.get(objectID, prop.getID());
					return value == null ? "" : value.ToString();
				}
			}
			return "";
		}

		public static string getFromCatalog(int objectID, Type type, bool refresh)
		{
			Catalog catalog = type.getCatalog();
			// The catalog is refreshed at most once. A value still missing after that shows as
			// empty text.
			if (refresh || catalog.getPrimaryDescriptor(objectID) == null)
			{
				catalog.refresh();
			}
			object value = catalog.getPrimaryDescriptor(objectID);
			return value == null ? "" : value.ToString();
		}

		public static string getUserName(Server server, int userID)
		{
			// -1 stands for no user and shows as empty text. An ID with no user shows as the
			// number itself, as in "42".
			if (userID == -1)
			{
				return "";
			}
			User user = server.getUser(userID);
			return user == null ? "" + userID : user.getName();
		}

		public static string getViewName(Server server, int viewID, bool refresh)
		{
			// Every view of every project is scanned, and refresh is not used. An ID that matches
			// no view gives empty text.
			foreach (Project project in server.getProjects())
			{
				foreach (View view in project.getViews())
				{
					if (view.getID() == viewID)
					{
						return view.getName();
					}
				}
			}
			return "";
		}

		public static string getTimeDisplay(OLEDate date)
		{
			// This formats in the default time zone on a 24-hour clock.
			return date == null ? "" : new java.text.SimpleDateFormat("yyyy-MM-dd HH:mm:ss").format(date.createDate());
		}

		public static string getShortDateDisplay(OLEDate date)
		{
			return date == null ? "" : new java.text.SimpleDateFormat("yyyy-MM-dd").format(date.createDate());
		}

		public static string getFileUTCDisplay(java.util.Date date)
		{
			java.text.SimpleDateFormat format = new java.text.SimpleDateFormat("yyyyMMdd-HHmmss");
			// UTC is fixed here, so the text is the same in every time zone, in the form
			// yyyyMMdd-HHmmss.
			format.setTimeZone(java.util.TimeZone.getTimeZone("UTC"));
			return format.format(date);
		}

		public static string getCRLFName()
		{
			return "CR-LF";
		}

		public static string getCRName()
		{
			return "CR";
		}

		public static string getLFName()
		{
			return "LF";
		}

		/// <summary>
		/// The name of an end-of-line string; anything else shows as itself.
		/// </summary>
		public static string getEOLDisplay(string eol)
		{
			// Only an exact match gets a name. Null gives empty text and any other string comes
			// back unchanged.
			if ("\r\n".Equals(eol))
			{
				return getCRLFName();
			}
			if ("\r".Equals(eol))
			{
				return getCRName();
			}
			if ("\n".Equals(eol))
			{
				return getLFName();
			}
			return eol == null ? "" : eol;
		}

		public static string getSDKBuildString()
		{
			return BuildNumber.getBuildString();
		}

		public static string shorten(string text, int length)
		{
			// Null comes back as null. The "..." is added after length characters, so
			// shorten("abcdef", 3) gives "abc...", six characters.
			if (text == null || text.Length <= length)
			{
				return text;
			}
			return text.Substring(0, length) + "...";
		}

		private static Property getPrimaryProperty(Type type)
		{
			// The first primary descriptor found wins.
			foreach (Property prop in type.getProperties())
			{
				if (prop.isPrimaryDescriptor())
				{
					return prop;
				}
			}
			return null;
		}
	}
}
