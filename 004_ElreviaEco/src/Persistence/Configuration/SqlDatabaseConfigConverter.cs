/*
 * Lets a property grid show a SqlDatabaseConfig as an expandable object with a one-line summary.
 * String conversion yields a marker when the config has no persistence mappers and the type name
 * otherwise; other targets go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;

namespace Eco.Persistence.Configuration
{
	public sealed class SqlDatabaseConfigConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType==typeof(string)){
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string))
			{
				// The value must be a SqlDatabaseConfig, since the as cast yields null otherwise.
				if((value as SqlDatabaseConfig).PersistenceMappers.Count==0)
				{
					return "<<EMPTY PERSISTENCE MAPPER CONFIG>>";
				}
				else
				{
					return "SqlDatabaseConfig";
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
