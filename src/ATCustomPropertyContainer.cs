/*
 * Keeps a list of ATCustomProperty entries and describes itself to the component model, so a
 * property grid bound to it can show one row per entry. AddProperties reads named properties of an
 * object by reflection and adds entries with their current value, description and display name.
 * getPropertiesValues refreshes entry values from an object, and setPropertiesValues writes them
 * back. Matching uses name and declared type, plus category and a name prefix in some overloads.
 * Each reflective step sits in a try block whose catch drops the exception, so a failing property
 * is skipped and the rest go on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DalvoDex
{
	public class ATCustomPropertyContainer: System.Collections.CollectionBase, ICustomTypeDescriptor
	{
		/// <summary>
		/// No duplicate check: a repeated name is stored again, and the lookup methods then use the
		/// first match in list order.
		/// </summary>
		public void Add(ATCustomProperty Value)
		{
			List.Add(Value);
		}

		/// <summary>
		/// Only the first entry with this name goes; returning straight after the removal also
		/// stops the loop from going on over the changed list.
		/// </summary>
		public void Remove(string Name)
		{
			foreach (ATCustomProperty item in List)
			{
				if (item.Name == Name)
				{
					List.Remove(item);
					return;
				}
			}
		}

		/// <summary>
		/// A property is added only if it has both a Description and a DisplayName attribute; its
		/// name is stored without a prefix.
		/// </summary>
		public void AddProperties(object pObject, string[] sProps, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;
			string sDisplayName = "";
			string sDescription = "";
			object poValue = null;

			foreach (string pName in sProps)
			{
				try
				{
					// Public and non-public instance properties are found; a static or unknown
					// name gives null and is skipped.
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null)continue;

					// The value is read before the attributes are checked, so the getter runs even
					// for a property skipped below, and a throwing getter lands in the catch.
					poValue=pi.GetValue(pObject, null);


					sDescription = null;
					foreach(object attr in pi.GetCustomAttributes(false))
					{
						// The exact type must match, so a subclass of DescriptionAttribute is not
						// accepted.
						if(attr.GetType()==typeof(DescriptionAttribute))
						{
							sDescription = ((DescriptionAttribute)attr).Description;
							break;
						}
					}
					if(sDescription==null)continue;

					sDisplayName = null;
					foreach(object attr in pi.GetCustomAttributes(false))
					{
						if(attr.GetType()==typeof(DisplayNameAttribute))
						{
							sDisplayName = ((DisplayNameAttribute)attr).DisplayName;
							break;
						}
					}
					if(sDisplayName==null)continue;

					Add(new ATCustomProperty(pi.PropertyType, poValue, pi.Name, sDisplayName, sDescription, sCategory));
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Unlike the overload above, a missing DisplayName falls back to the property name;
		/// prefixes are prepended, so prefix "p" and property "Width" give the name "pWidth".
		/// </summary>
		public void AddProperties(object pObject, string[] sProps, string sNamePrefix, string sDisplayNamePrefix, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;
			string sDisplayName = "";
			string sDescription = "";
			object poValue = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;

					poValue = pi.GetValue(pObject, null);


					sDescription = null;
					foreach (object attr in pi.GetCustomAttributes(false))
					{
						if (attr.GetType() == typeof(DescriptionAttribute))
						{
							sDescription = ((DescriptionAttribute)attr).Description;
							break;
						}
					}
					if (sDescription == null) continue;

					sDisplayName = null;
					foreach (object attr in pi.GetCustomAttributes(false))
					{
						if (attr.GetType() == typeof(DisplayNameAttribute))
						{
							sDisplayName = ((DisplayNameAttribute)attr).DisplayName;
							break;
						}
					}
					if (sDisplayName == null) sDisplayName = pi.Name;

					Add(new ATCustomProperty(pi.PropertyType, poValue, sNamePrefix + pi.Name, sDisplayNamePrefix + sDisplayName, sDescription, sCategory));
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}


		/// <summary>
		/// An entry matches when its Name equals the property name and its Type equals the declared
		/// property type, whatever value it holds.
		/// </summary>
		public void getPropertiesValues(object pObject, string[] sProps)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;
					// Enumerating the container walks its inner list; only the first entry
					// matching both name and declared type is updated.
					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == pName))
						{
							prop.Value = pi.GetValue(pObject, null);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// The category must also match, so one name can be kept apart in several categories.
		/// </summary>
		public void getPropertiesValues(object pObject, string[] sProps, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if(pi==null)continue;

					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == pName) && (prop.Category==sCategory))
						{
							prop.Value = pi.GetValue(pObject, null);	
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Entries are looked up by the prefixed name that the prefix AddProperties overload
		/// stored.
		/// </summary>
		public void getPropertiesValues(object pObject, string[] sProps, string sNamePrefix, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;

					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == sNamePrefix + pName) && (prop.Category == sCategory))
						{
							prop.Value = pi.GetValue(pObject, null);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// A value whose type SetValue refuses throws, and that property is left unchanged on the
		/// object.
		/// </summary>
		public void setPropertiesValues(object pObject, string[] sProps)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;
					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == pName))
						{
							pi.SetValue(pObject, prop.Value, null);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Writes only entries in the given category.
		/// </summary>
		public void setPropertiesValues(object pObject, string[] sProps, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;

					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == pName) && (prop.Category == sCategory))
						{
							pi.SetValue(pObject, prop.Value, null);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pairs with the prefix AddProperties overload; the prefix is applied to the name and the
		/// category must match.
		/// </summary>
		public void setPropertiesValues(object pObject, string[] sProps, string sNamePrefix, string sCategory)
		{
			Type tp = pObject.GetType();
			PropertyInfo pi = null;

			foreach (string pName in sProps)
			{
				try
				{
					pi = tp.GetProperty(pName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
					if (pi == null) continue;

					foreach (ATCustomProperty prop in this)
					{
						if ((prop.Type == pi.PropertyType) && (prop.Name == sNamePrefix + pName) && (prop.Category == sCategory))
						{
							pi.SetValue(pObject, prop.Value, null);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		}

		public ATCustomProperty this[int index]
		{
			get
			{
				return ((ATCustomProperty)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// These members pass noCustomTypeDesc as true, giving the default description of the class
		/// and not calling back into this descriptor.
		/// </summary>
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// Builds one ATCustomPropertyDescriptor per entry, in list order, passing the attribute
		/// filter through.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] descriptors = new PropertyDescriptor[Count];
			for (int i = 0; i < Count; i++)
			{
				ATCustomProperty prop = this[i];
				descriptors[i] = new ATCustomPropertyDescriptor(ref prop, attributes);
			}
			return new PropertyDescriptorCollection(descriptors);
		}

		/// <summary>
		/// Unlike the overload above, this returns the container's own reflected properties rather
		/// than one per entry.
		/// </summary>
		public PropertyDescriptorCollection GetProperties()
		{
			return TypeDescriptor.GetProperties(this, true);
		}


		/// <summary>
		/// The container is given as the owner of every descriptor, entry rows included.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		
	}

	
}
