// Stand-ins for UnityEngine.Application, PlayerPrefs, JsonUtility and Social: the save folder,
// scene loading, preferences kept in a file, JSON as Unity writes it (public fields only: no
// properties, no DateTime fields), and a local user for the leaderboard (signed out until the
// host signs in; no leaderboard server here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "Assembly-CSharp");

		/// <summary>The save folder; the host sets it, and it is made when read.</summary>
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the registered scene.</summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static void Load()
		{
			if (loadedFrom == FilePath)
			{
				return;
			}
			loadedFrom = FilePath;
			ints = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath)) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue)
		{
			Load();
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Load();
			ints[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(ints));
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFieldsOnly } }
		};

		static void UnityFieldsOnly(JsonTypeInfo type)
		{
			for (int i = type.Properties.Count - 1; i >= 0; i--)
			{
				if (!(type.Properties[i].AttributeProvider is FieldInfo) || type.Properties[i].PropertyType == typeof(DateTime))
				{
					type.Properties.RemoveAt(i);
				}
			}
		}

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	public class LocalUser
	{
		public bool authenticated;
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("ReportScore " + score + " to " + board);
			callback(true);
		}
	}
}
