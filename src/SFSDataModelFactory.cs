/*
 * Reflection maps SFS objects to C# types and back. Create builds the type with its parameterless
 * constructor. For each key it sets the writable public property or non-constant public field of
 * that name, converting through ToType, which recurses into nested objects and arrays. Keys with
 * no matching member are ignored. ToSFSObject does the reverse, writing each public instance field
 * of a supported type.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

/// <summary>
/// Turns server objects into models and requests into server objects; keys are member names.
/// </summary>
public static class SFSDataModelFactory
{
	public static T CreateDataModel<T>(SFSObject obj) where T : new()
	{
		return (T)Create(typeof(T), obj);
	}

	static object Create(Type type, SFSObject obj)
	{
		object model = Activator.CreateInstance(type);
		foreach (string key in obj.GetKeys())
		{
			// GetProperty and GetField without binding flags see only public members, and names
			// are case-sensitive; a property wins over a field of the same name.
			PropertyInfo property = type.GetProperty(key);
			FieldInfo field = type.GetField(key);
			if (property != null && property.CanWrite)
			{
				property.SetValue(model, ToType(obj.GetData(key).Data, property.PropertyType));
			}
			else if (field != null && !field.IsLiteral)
			{
				field.SetValue(model, ToType(obj.GetData(key).Data, field.FieldType));
			}
		}
		return model;
	}

	/// <summary>
	/// Numbers of any width, strings, bools, nested objects, arrays (of values or objects) and ArrayList.
	/// </summary>
	static object ToType(object value, Type type)
	{
		if (value == null)
		{
			return null;
		}
		if (value is SFSObject)
		{
			return Create(type, (SFSObject)value);
		}
		if (value is ByteArray)
		{
			value = ((ByteArray)value).Bytes;
		}
		// An array already of the target type skips this branch and is returned as is.
		if (value is IList && type != value.GetType())
		{
			IList list = (IList)value;
			if (type == typeof(ArrayList))
			{
				return new ArrayList(list);
			}
			// Outside ArrayList, the member must be an array type so an element type exists.
			Type element = type.GetElementType();
			Array array = Array.CreateInstance(element, list.Count);
			for (int i = 0; i < list.Count; i++)
			{
				array.SetValue(ToType(list[i], element), i);
			}
			return array;
		}
		if (type.IsInstanceOfType(value))
		{
			return value;
		}
		// For example, an int 5 for a long member becomes 5L, and the invariant culture parses the
		// string "1.5" for a float the same way on any device locale.
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	public static string GetSfsObjectString(SFSObject obj)
	{
		return obj.GetDump();
	}

	/// <summary>
	/// A request's public fields, command and action first.
	/// </summary>
	public static SFSObject ToSFSObject(object request)
	{
		SFSObject obj = SFSObject.NewInstance();
		// OrderBy is stable, so ActionBase's fields come first and each group keeps reflection
		// order.
		foreach (FieldInfo field in request.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.DeclaringType == typeof(ActionBase) ? 0 : 1))
		{
			object value = field.GetValue(request);
			if (value is byte)
			{
				obj.PutByte(field.Name, (byte)value);
			}
			else if (value is int)
			{
				obj.PutInt(field.Name, (int)value);
			}
			else if (value is long)
			{
				obj.PutLong(field.Name, (long)value);
			}
			else if (value is bool)
			{
				obj.PutBool(field.Name, (bool)value);
			}
			else if (value is string)
			{
				obj.PutUtfString(field.Name, (string)value);
			}
			else if (value is byte[])
			{
				obj.PutByteArray(field.Name, new ByteArray((byte[])value));
			}
			else if (value is string[])
			{
				obj.PutUtfStringArray(field.Name, (string[])value);
			}
		}
		return obj;
	}
}
