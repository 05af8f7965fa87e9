using System;
using System.ComponentModel;

namespace DalvoDex
{
	/// <summary>
	/// Describes one ATCustomProperty to a property grid bound to ATCustomPropertyContainer. Names,
	/// description, category and type come from the entry; edits are stored in the entry's Value.
	/// </summary>
	public class ATCustomPropertyDescriptor: PropertyDescriptor
	{
		public ATCustomPropertyDescriptor(ref ATCustomProperty pProperty, Attribute[] pAttributes)
			: base(pProperty.Name, pAttributes)
		{
			mpProperty = pProperty;
		}

		public override string DisplayName
		{
			get { return mpProperty.DisplayName; }
		}

		public override string Description
		{
			get { return mpProperty.Description; }
		}

		public override string Category
		{
			get { return mpProperty.Category; }
		}

		public override Type PropertyType
		{
			get { return mpProperty.Type; }
		}

		public override Type ComponentType
		{
			get { return typeof(ATCustomPropertyContainer); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override object GetValue(object component)
		{
			return mpProperty.Value;
		}

		public override void SetValue(object component, object value)
		{
			mpProperty.Value = value;
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		private ATCustomProperty mpProperty;
	}
}
