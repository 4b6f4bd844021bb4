// Stand-in for the JSON libraries the scripts use: MiniJSON (also as Facebook.MiniJSON), JsonFx
// (Pathfinding.Serialization.JsonFx JsonWriter/JsonReader) and JSONObject. The parsing and writing
// are handed on to System.Text.Json; only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Objects become Dictionary&lt;string,object&gt;, arrays List&lt;object&gt;, integers long, other numbers double.</summary>
		public static object Deserialize(string json)
		{
			// A null string throws ArgumentNullException here, since only JsonException is caught,
			// while MiniJSON itself returns null for null input.
			try { using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return global::MiniJSON.Json.Deserialize(json); }
	}
}

namespace JsonFx.Json { static class Imported { } }
namespace SimpleJSON { static class Imported { } }

namespace Pathfinding.Serialization.JsonFx
{
	/// <summary>Writes public fields; a member equal to its [DefaultValue] is left out.</summary>
	public class JsonWriter
	{
		public static string Serialize(object value) { return ToNode(value)?.ToJsonString() ?? "null"; }

		static JsonNode ToNode(object value)
		{
			switch (value)
			{
				case null: return null;
				case string s: return JsonValue.Create(s);
				case bool b: return JsonValue.Create(b);
				case Enum e: return JsonValue.Create(e.ToString());
				case int or long or short or byte or float or double or decimal or uint or ulong:
					return JsonNode.Parse(System.Convert.ToString(value, CultureInfo.InvariantCulture));
				// A dictionary lands here as IEnumerable, so each entry is a KeyValuePair with no
				// public fields and is written as an empty object inside an array, whereas JsonFx
				// writes a dictionary as one JSON object.
				case IEnumerable list:
					JsonArray array = new JsonArray();
					foreach (object item in list) array.Add(ToNode(item));
					return array;
			}
			JsonObject obj = new JsonObject();
			// Only public instance fields are written, where JsonFx also writes public properties.
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object v = f.GetValue(value);
				DefaultValueAttribute d = f.GetCustomAttribute<DefaultValueAttribute>();
				if (d != null && Equals(d.Value, v)) continue;
				obj[f.Name] = ToNode(v);
			}
			return obj;
		}
	}

	public class JsonReader
	{
		readonly string json;
		public JsonReader(string input) { json = input; }

		public object Deserialize(Type type) { return JsonNode.Parse(json) is JsonNode n ? Read(n, type) : null; }

		public void PopulateObject(object target)
		{
			if (JsonNode.Parse(json) is JsonObject obj) Fill(obj, target);
		}

		static void Fill(JsonObject obj, object target)
		{
			foreach (KeyValuePair<string, JsonNode> p in obj)
			{
				// As in the writer, only public fields are set and properties are ignored, unlike
				// JsonFx; keys with no matching field are skipped.
				FieldInfo f = target.GetType().GetField(p.Key, BindingFlags.Instance | BindingFlags.Public);
				if (f != null) f.SetValue(target, Read(p.Value, f.FieldType));
			}
		}

		static object Read(JsonNode node, Type type)
		{
			if (node == null) return null;
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				List<object> items = node.AsArray().Select(n => Read(n, element)).ToList();
				if (type.IsArray)
				{
					Array a = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
					return a;
				}
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			if (node is JsonObject o)
			{
				object target = Activator.CreateInstance(type);
				Fill(o, target);
				return target;
			}
			JsonValue v = node.AsValue();
			string text = v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
			if (type == typeof(string)) return text;
			if (type == typeof(bool)) return bool.Parse(text);
			if (type.IsEnum) return Enum.Parse(type, text);
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}

/// <summary>A parsed JSON value: index objects by key, read str, n and i.</summary>
public class JSONObject
{
	readonly JsonNode node;
	public JSONObject(string json) : this(JsonNode.Parse(json)) { }
	JSONObject(JsonNode node) { this.node = node; }

	public JSONObject this[string key]
	{
		get { return node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode v) && v != null ? new JSONObject(v) : null; }
	}
	public string str { get { return node is JsonValue v && v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : node?.ToJsonString(); } }
	public float n { get { return float.Parse(Number, CultureInfo.InvariantCulture); } }
	public long i { get { return (long)double.Parse(Number, CultureInfo.InvariantCulture); } }
	string Number { get { return node is JsonValue v && v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : node.ToJsonString(); } }
}
