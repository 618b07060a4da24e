// Stand-in for the JSON helper that Unity projects carry (JSON.JsonDecode): it hands on to Newtonsoft.Json.
using System.Collections;
using Newtonsoft.Json.Linq;

public static class JSON
{
	/// <summary>Objects become Hashtable, arrays ArrayList, numbers double; an empty or bad string gives null.</summary>
	public static object JsonDecode(string json)
	{
		try { return Convert(JToken.Parse(json)); }
		catch (Newtonsoft.Json.JsonException) { return null; }
	}

	static object Convert(JToken token)
	{
		switch (token.Type)
		{
			case JTokenType.Object:
				Hashtable table = new Hashtable();
				foreach (JProperty p in ((JObject)token).Properties()) table[p.Name] = Convert(p.Value);
				return table;
			case JTokenType.Array:
				ArrayList list = new ArrayList();
				foreach (JToken item in token) list.Add(Convert(item));
				return list;
			case JTokenType.Integer:
			case JTokenType.Float: return token.Value<double>();
			default: return ((JValue)token).Value;
		}
	}
}
