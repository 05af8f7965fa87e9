/*
 * Converts enum values to and from strings, using a member's Description attribute as its text
 * when present and otherwise its name. Only string is offered as a source or target type.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace DalvoDex
{
	public class ATEnumConverter : EnumConverter
	{

		public ATEnumConverter(Type type)
			: base(type)
		{
			_enumType = type;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			return destType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			// A value with no single member name, such as combined flags or an undefined number,
			// is shown as its plain text.
			if (!Enum.IsDefined(_enumType, value)) return value.ToString();
			// The field of the single member with this value carries the attribute that supplies
			// the display text.
			FieldInfo fi = _enumType.GetField(Enum.GetName(_enumType, value));
			DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

			if (dna != null)
				return dna.Description;
			else
				return value.ToString();
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return srcType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// The first member whose description equals the text wins, so two members sharing a
			// description resolve to the earlier field.
			foreach (FieldInfo fi in _enumType.GetFields())
			{
				DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
				if ((dna != null) && ((string)value == dna.Description))
					return Enum.Parse(_enumType, fi.Name);
			}
			// Text matching no description is handed to Enum.Parse as a member name or number, and
			// Enum.Parse throws if it is neither.
			return Enum.Parse(_enumType, (string)value);
		}

		private Type _enumType;
	}
}
