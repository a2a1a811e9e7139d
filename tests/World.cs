/*
 * Shared test scaffolding. Fresh resets engine state and script statics, seeds randomness and
 * gives each call its own temp copy of the clear databases. Obj, Under and Add find or build
 * objects by slash path, and Sql, In and Int query those databases through Application.dataPath.
 * Tests run one at a time, as set at assembly level, since they all share this static state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The shared builder: a fresh world with clear databases, and the objects the scripts look up.</summary>
static class World
{
	public static string Root
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}
	}

	/// <summary>Clears the engine and the scripts' statics, points dataPath at a copy of the clear databases.</summary>
	public static string Fresh(int seed = 1)
	{
		Host.Reset();
		InputControl.getKeysList().Clear();
		Steamworks.SteamAPI.Restart();
		UnityEngine.Random.InitState(seed);
		// A new GUID folder per call keeps tests from seeing each other's database files.
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		string clear = Path.Combine(dir, "StreamingAssets", "clear");
		Directory.CreateDirectory(clear);
		foreach (string f in Directory.GetFiles(Path.Combine(Root, "src", "StreamingAssets", "clear"))) File.Copy(f, Path.Combine(clear, Path.GetFileName(f)));
		// The working databases are copied from the clear copies just made.
		File.Copy(Path.Combine(clear, "main-clear.sqlite"), Path.Combine(dir, "StreamingAssets", "main.sqlite"));
		File.Copy(Path.Combine(clear, "data-clear.sqlite"), Path.Combine(dir, "StreamingAssets", "data.sqlite"));
		Host.SetDataPath(dir);
		LevelData.LevelBuildingData = null; LevelData.LevelItemsData = null;
		LevelData.LevelType = 0; LevelData.LevelDifficulty = 0; LevelData.LevelMode = 0; LevelData.CampaignLevel = 0; LevelData.BrutalMode = false;
		GraphicSettings.Load();
		return dir;
	}

	/// <summary>An object at a path of names ("a/b/c"), made where missing, with the given components.</summary>
	public static GameObject Obj(string path, params Type[] components) { return Under(null, path, components); }

	public static GameObject Under(GameObject parent, string path, params Type[] components)
	{
		Transform t = parent ? parent.transform : null;
		foreach (string part in path.Split('/'))
		{
			Transform next = t != null ? t.Find(part) : null;
			// At top level the leading slash makes GameObject.Find match root objects only.
			if (next == null && t == null) { GameObject top = GameObject.Find("/" + part); next = top ? top.transform : null; }
			// Missing parts are created, and false keeps the local transform instead of the world
			// one.
			if (next == null) { GameObject g = new GameObject(part); if (t != null) g.transform.SetParent(t, false); next = g.transform; }
			t = next;
		}
		// Components already present are kept, so repeated calls reuse objects: CANVAS is made
		// once and shared by messages and Window.
		foreach (Type c in components) if (!t.gameObject.GetComponent(c)) t.gameObject.AddComponent(c);
		return t.gameObject;
	}

	public static T Add<T>(string path) where T : Component { return Obj(path, typeof(T)).GetComponent<T>(); }
	public static T Add<T>(GameObject parent, string path) where T : Component { return Under(parent, path, typeof(T)).GetComponent<T>(); }

	public static string Text(string path) { return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

	public static object Sql(string sql, params object[] values) { return In("main", sql, values); }

	/// <summary>Runs SQL on main.sqlite or data.sqlite with the values bound as @0, @1, ...</summary>
	public static object In(string db, string sql, params object[] values)
	{
		using (IDbConnection c = new SqliteConnection("URI=file:" + Application.dataPath + "/StreamingAssets/" + db + ".sqlite"))
		{
			c.Open();
			using (IDbCommand cmd = c.CreateCommand())
			{
				cmd.CommandText = sql;
				for (int i = 0; i < values.Length; i++) { IDbDataParameter p = cmd.CreateParameter(); p.ParameterName = "@" + i; p.Value = values[i]; cmd.Parameters.Add(p); }
				return cmd.ExecuteScalar();
			}
		}
	}
	/// <summary>
	/// A query with no rows yields null, which Convert.ToInt64 turns into 0.
	/// </summary>
	public static long Int(string sql, params object[] values) { return Convert.ToInt64(Sql(sql, values)); }
}
