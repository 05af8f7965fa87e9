/*
 * Holds one property-grid entry: its type, value, name, display name, description and category.
 * Only Value changes after construction; the container's get and set methods copy it to and from a
 * real object's property.
 */
using System;
using System.ComponentModel;

namespace DalvoDex
{
	public class ATCustomProperty
	{
		public ATCustomProperty(Type pType, object pValue, string sName, string sDisplayName, string sDescription, string sCategory)
		{
			mpType = pType;
			mpValue = pValue;
			msName = sName;
			msDisplayName = sDisplayName;
			msDescription = sDescription;
			msCategory = sCategory;
		}

		public Type Type
		{
			get { return mpType; }
		}

		public object Value
		{
			get { return mpValue; }
			// Nothing in this class checks a new value against Type.
			set { mpValue = value; }
		}

		public string Name
		{
			get { return msName; }
		}

		public string DisplayName
		{
			get { return msDisplayName; }
		}

		public string Description
		{
			get { return msDescription; }
		}

		public string Category
		{
			get { return msCategory; }
		}

		private Type mpType;
		private object mpValue;
		private string msName = string.Empty;
		private string msDisplayName = string.Empty;
		private string msDescription = string.Empty;
		private string msCategory = string.Empty;
	}
}
