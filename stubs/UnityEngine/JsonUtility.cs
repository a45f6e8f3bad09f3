// Stand-in for UnityEngine.JsonUtility: JSON over the fields Unity serializes (public or [SerializeField],
// not static, readonly or [NonSerialized]) of the object and of its [Serializable] members: numbers, bools,
// strings (null as ""), enums as ints, one-level arrays and List<T>, nested classes (null as a default one).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int maxDepth = 10;

		public static string ToJson(object obj)
		{
			return ToJson(obj, false);
		}

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null)
				return "";
			MemoryStream stream = new MemoryStream();
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				WriteObject(writer, obj, 0);
			return System.Text.Encoding.UTF8.GetString(stream.ToArray());
		}

		public static T FromJson<T>(string json)
		{
			if (string.IsNullOrEmpty(json))
				return default(T);
			JsonDocument doc;
			try
			{
				doc = JsonDocument.Parse(json);
			}
			catch (JsonException e)
			{
				throw new ArgumentException("JSON parse error: " + e.Message);
			}
			using (doc)
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object)
					throw new ArgumentException("JSON must represent an object type.");
				// A type deriving from Object, such as a MonoBehaviour, is created here and filled
				// in, unlike Unity, which throws an ArgumentException because it cannot
				// deserialize JSON into new instances of such types.
				object obj = Create(typeof(T));
				ReadObject(doc.RootElement, obj, 0);
				return (T)obj;
			}
		}

		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && !(typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly); t = t.BaseType)
			{
				List<FieldInfo> own = new List<FieldInfo>();
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType))
						own.Add(f);
				fields.InsertRange(0, own);
			}
			return fields;
		}

		static bool Simple(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string);
		}

		static bool Composite(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
				&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		static Type Element(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 ? t.GetElementType() : typeof(void);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return t.GetGenericArguments()[0];
			return null;
		}

		static bool Supported(Type t)
		{
			Type e = Element(t);
			if (e != null)
				return Element(e) == null && (Simple(e) || Composite(e));
			return Simple(t) || Composite(t);
		}

		static object Create(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		static void WriteObject(Utf8JsonWriter w, object obj, int depth)
		{
			w.WriteStartObject();
			if (depth < maxDepth)
				foreach (FieldInfo f in Fields(obj.GetType()))
				{
					w.WritePropertyName(f.Name);
					WriteValue(w, f.FieldType, f.GetValue(obj), depth);
				}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, Type t, object v, int depth)
		{
			Type e = Element(t);
			if (e != null)
			{
				w.WriteStartArray();
				if (v != null)
					foreach (object item in (IEnumerable)v)
						WriteValue(w, e, item, depth + 1);
				w.WriteEndArray();
			}
			else if (t == typeof(string))
				w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool))
				w.WriteBooleanValue((bool)v);
			else if (t == typeof(float) || t == typeof(double))
			{
				double d = Convert.ToDouble(v);
				if (double.IsNaN(d) || double.IsInfinity(d))
					w.WriteNumberValue(0);
				else if (t == typeof(float))
					w.WriteNumberValue((float)v);
				else
					w.WriteNumberValue(d);
			}
			else if (t == typeof(ulong))
				w.WriteNumberValue((ulong)v);
			else if (t.IsEnum || t.IsPrimitive)
				w.WriteNumberValue(Convert.ToInt64(v));
			else
				WriteObject(w, v ?? Create(t), depth + 1);
		}

		static void ReadObject(JsonElement json, object obj, int depth)
		{
			if (depth >= maxDepth)
				return;
			foreach (FieldInfo f in Fields(obj.GetType()))
			{
				JsonElement value;
				if (json.TryGetProperty(f.Name, out value))
					f.SetValue(obj, ReadValue(value, f.FieldType, f.GetValue(obj), depth));
			}
		}

		// A value of the wrong kind leaves the field as it was.
		static object ReadValue(JsonElement json, Type t, object existing, int depth)
		{
			Type e = Element(t);
			if (e != null)
			{
				if (json.ValueKind != JsonValueKind.Array)
					return existing;
				IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
				foreach (JsonElement item in json.EnumerateArray())
					items.Add(ReadValue(item, e, Simple(e) ? Zero(e) : null, depth + 1));
				if (!t.IsArray)
					return items;
				Array array = Array.CreateInstance(e, items.Count);
				items.CopyTo(array, 0);
				return array;
			}
			if (t == typeof(string))
				return json.ValueKind == JsonValueKind.String ? json.GetString() : existing;
			if (t == typeof(bool))
				return json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False ? json.GetBoolean() : existing;
			if (t.IsPrimitive || t.IsEnum)
			{
				if (json.ValueKind != JsonValueKind.Number)
					return existing;
				if (t == typeof(float) || t == typeof(double))
					return Convert.ChangeType(json.GetDouble(), t);
				if (t == typeof(ulong))
					return json.TryGetUInt64(out ulong u) ? u : (ulong)json.GetDouble();
				long n = json.TryGetInt64(out long l) ? l : (long)json.GetDouble();
				return t.IsEnum ? Enum.ToObject(t, n) : Convert.ChangeType(n, t);
			}
			if (json.ValueKind != JsonValueKind.Object)
				return existing;
			object obj = existing ?? Create(t);
			ReadObject(json, obj, depth + 1);
			return obj;
		}

		// The zero value of a simple element type ("" for strings).
		static object Zero(Type t)
		{
			return t == typeof(string) ? "" : Activator.CreateInstance(t);
		}
	}
}
