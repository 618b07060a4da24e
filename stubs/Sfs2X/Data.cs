// Replacement for the SmartFox 2X client's data classes (Sfs2X.Entities.Data, Sfs2X.Util): SFSObject and SFSArray over plain values, with converting getters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Sfs2X.Util;

namespace Sfs2X.Util
{
	public class ByteArray
	{
		public ByteArray(byte[] bytes) { Bytes = bytes; }
		public byte[] Bytes { get; }
	}
}

namespace Sfs2X.Entities.Data
{
	public class SFSDataWrapper
	{
		public SFSDataWrapper(object data) { Data = data; }
		public object Data { get; }
	}

	public class SFSObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static SFSObject NewInstance() { return new SFSObject(); }

		/// <summary>Objects become SFSObject, arrays SFSArray, whole numbers long, others double.</summary>
		public static SFSObject NewFromJsonData(string json) { return (SFSObject)FromJson(JToken.Parse(json)); }

		static object FromJson(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					SFSObject o = new SFSObject();
					foreach (JProperty p in ((JObject)token).Properties()) o.values[p.Name] = FromJson(p.Value);
					return o;
				case JTokenType.Array:
					SFSArray a = new SFSArray();
					foreach (JToken item in token) a.Add(FromJson(item));
					return a;
				case JTokenType.Null: return null;
				default: return ((JValue)token).Value;
			}
		}

		public bool ContainsKey(string key) { return values.ContainsKey(key); }
		public string[] GetKeys() { return values.Keys.ToArray(); }
		public SFSDataWrapper GetData(string key) { return new SFSDataWrapper(Get(key)); }
		object Get(string key) { object v; values.TryGetValue(key, out v); return v; }

		public byte GetByte(string key) { return Convert.ToByte(Get(key)); }
		public int GetInt(string key) { return Convert.ToInt32(Get(key)); }
		public long GetLong(string key) { return Convert.ToInt64(Get(key)); }
		public bool GetBool(string key) { return Convert.ToBoolean(Get(key)); }
		public string GetUtfString(string key) { return (string)Get(key); }
		public SFSArray GetSFSArray(string key) { return (SFSArray)Get(key); }
		/// <summary>
		/// Here an SFSArray of numbers, as NewFromJsonData makes, or a raw byte[] is also accepted
		/// and wrapped as a ByteArray, each number going through Convert.ToByte, which throws above
		/// 255; a missing key gives null. The SmartFox class keeps byte arrays under their own type
		/// and hands that back.
		/// </summary>
		public ByteArray GetByteArray(string key)
		{
			object v = Get(key);
			if (v is SFSArray a) return new ByteArray(a.Select(Convert.ToByte).ToArray());
			return v is byte[] bytes ? new ByteArray(bytes) : (ByteArray)v;
		}

		public void PutByte(string key, byte value) { values[key] = value; }
		public void PutInt(string key, int value) { values[key] = value; }
		public void PutLong(string key, long value) { values[key] = value; }
		public void PutBool(string key, bool value) { values[key] = value; }
		public void PutUtfString(string key, string value) { values[key] = value; }
		public void PutByteArray(string key, ByteArray value) { values[key] = value; }
		public void PutUtfStringArray(string key, string[] value) { values[key] = value; }

		/// <summary>The object as one line of JSON-like text.</summary>
		public string GetDump()
		{
			StringBuilder sb = new StringBuilder();
			Dump(this, sb);
			return sb.ToString();
		}

		internal static void Dump(object value, StringBuilder sb)
		{
			if (value is SFSObject o)
			{
				sb.Append('{');
				string comma = "";
				foreach (KeyValuePair<string, object> pair in o.values)
				{
					sb.Append(comma).Append(pair.Key).Append(": ");
					Dump(pair.Value, sb);
					comma = ", ";
				}
				sb.Append('}');
			}
			else if (value is ByteArray bytes) Dump(bytes.Bytes, sb);
			else if (value is string s) sb.Append('"').Append(s).Append('"');
			else if (value is System.Collections.IEnumerable list)
			{
				sb.Append('[');
				string comma = "";
				foreach (object item in list)
				{
					sb.Append(comma);
					Dump(item, sb);
					comma = ", ";
				}
				sb.Append(']');
			}
			else sb.Append(value == null ? "null" : value is bool b ? (b ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public class SFSArray : List<object>
	{
		public int Size() { return Count; }
		public SFSObject GetSFSObject(int index) { return (SFSObject)this[index]; }
	}
}
