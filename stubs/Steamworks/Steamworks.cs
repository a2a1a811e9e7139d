// A stand-in for Steamworks.NET and a running Steam client: Steam can't be had here, so this keeps one
// local user's stats, achievements and leaderboards in memory and answers call results on
// RunCallbacks. No DLC is owned; only a test's own call may grant one.
using System;
using System.Collections.Generic;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace Steamworks
{
	public struct AppId_t { public uint m_AppId; public AppId_t(uint value) { m_AppId = value; } }
	public struct CSteamID { public ulong m_SteamID; public CSteamID(ulong value) { m_SteamID = value; } }
	public struct SteamAPICall_t { public ulong m_SteamAPICall; public SteamAPICall_t(ulong value) { m_SteamAPICall = value; } }
	public struct SteamLeaderboard_t { public ulong m_SteamLeaderboard; public SteamLeaderboard_t(ulong value) { m_SteamLeaderboard = value; } }
	public struct SteamLeaderboardEntries_t { public ulong m_SteamLeaderboardEntries; public SteamLeaderboardEntries_t(ulong value) { m_SteamLeaderboardEntries = value; } }

	public struct LeaderboardFindResult_t
	{
		public SteamLeaderboard_t m_hSteamLeaderboard;
	}
	public struct LeaderboardScoresDownloaded_t
	{
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
		public int m_cEntryCount;
	}
	public struct LeaderboardEntry_t
	{
		public CSteamID m_steamIDUser;
		public int m_nGlobalRank;
		public int m_nScore;
	}

	public enum ELeaderboardDataRequest { k_ELeaderboardDataRequestGlobal = 0, k_ELeaderboardDataRequestGlobalAroundUser = 1 }
	public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodKeepBest = 1 }

	public static class SteamAPI
	{
		internal static bool initialized;
		internal static ulong nextHandle = 1;
		internal static readonly Dictionary<ulong, object> results = new Dictionary<ulong, object>();
		internal static readonly List<Action> pending = new List<Action>();

		/// <summary>
		/// Always succeeds in this stub, unlike Steamworks, where Init returns false when no Steam
		/// client is running.
		/// </summary>
		public static bool Init() { initialized = true; return true; }

		/// <summary>For tests: a fresh client, with no stats, achievements, boards, DLC or pending results.</summary>
		internal static void Restart()
		{
			initialized = false; results.Clear(); pending.Clear();
			SteamUserStats.Clear(); SteamApps.Clear();
		}

		/// <summary>Delivers the call results that were pending when it was called.</summary>
		public static void RunCallbacks()
		{
			List<Action> now = pending.ToList();
			pending.Clear();
			foreach (Action deliver in now) deliver();
		}

		internal static SteamAPICall_t Answer(object result)
		{
			ulong handle = nextHandle++;
			results[handle] = result;
			return new SteamAPICall_t(handle);
		}
	}

	public class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);
		APIDispatchDelegate func;

		public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T> { func = func }; }

		public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
		{
			if (func != null) this.func = func;
			SteamAPI.pending.Add(() =>
			{
				object result;
				if (SteamAPI.results.TryGetValue(hAPICall.m_SteamAPICall, out result) && result is T && this.func != null)
					this.func((T)result, false);
			});
		}
	}

	public static class SteamUserStats
	{
		internal static readonly CSteamID LocalUser = new CSteamID(76561197960265729UL);
		static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
		static readonly HashSet<string> achievements = new HashSet<string>();
		static readonly List<string> boardNames = new List<string>();
		static readonly Dictionary<ulong, Dictionary<ulong, int>> scores = new Dictionary<ulong, Dictionary<ulong, int>>();
		static readonly Dictionary<ulong, LeaderboardEntry_t[]> downloads = new Dictionary<ulong, LeaderboardEntry_t[]>();

		internal static void Clear() { stats.Clear(); achievements.Clear(); boardNames.Clear(); scores.Clear(); downloads.Clear(); }

		/// <summary>
		/// Returns true even for a stat that was never set, with data 0, unlike Steamworks, which
		/// returns false for an unknown stat.
		/// </summary>
		public static bool GetStat(string name, out int data) { return stats.TryGetValue(name, out data) || true; }
		public static bool SetStat(string name, int data) { stats[name] = data; return true; }
		/// <summary>
		/// Returns true and sends nothing, unlike Steamworks, which uploads the stats to Steam.
		/// </summary>
		public static bool StoreStats() { return true; }
		public static bool SetAchievement(string name) { achievements.Add(name); return true; }
		public static bool GetAchievement(string name, out bool achieved) { achieved = achievements.Contains(name); return true; }

		/// <summary>Finds the board by name, making it on first use.</summary>
		public static SteamAPICall_t FindLeaderboard(string name)
		{
			// Makes a board that does not exist yet. In Steamworks, FindLeaderboard makes nothing;
			// only FindOrCreateLeaderboard does.
			if (!boardNames.Contains(name)) { boardNames.Add(name); scores[(ulong)boardNames.Count] = new Dictionary<ulong, int>(); }
			ulong id = (ulong)(boardNames.IndexOf(name) + 1);
			return SteamAPI.Answer(new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t(id) });
		}

		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t board, ELeaderboardUploadScoreMethod method, int score, int[] details, int cDetails)
		{
			Dictionary<ulong, int> board_scores = scores[board.m_SteamLeaderboard];
			int old;
			bool keep = method == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest && board_scores.TryGetValue(LocalUser.m_SteamID, out old) && old >= score;
			if (!keep) board_scores[LocalUser.m_SteamID] = score;
			// Answers with null, so no CallResult set on this call is ever called back, unlike
			// Steamworks, which delivers a LeaderboardScoreUploaded_t.
			return SteamAPI.Answer(null);
		}

		/// <summary>Global ranks start..end, or around the user the ranks from the user's own plus start to plus end.</summary>
		public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t board, ELeaderboardDataRequest request, int start, int end)
		{
			LeaderboardEntry_t[] ranked = scores[board.m_SteamLeaderboard].OrderByDescending(p => p.Value)
				.Select((p, i) => new LeaderboardEntry_t { m_steamIDUser = new CSteamID(p.Key), m_nGlobalRank = i + 1, m_nScore = p.Value }).ToArray();
			int from = start, to = end;
			if (request == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser)
			{
				LeaderboardEntry_t[] own = ranked.Where(e => e.m_steamIDUser.m_SteamID == LocalUser.m_SteamID).ToArray();
				if (own.Length == 0) { from = 1; to = 0; }
				else { from = own[0].m_nGlobalRank + start; to = own[0].m_nGlobalRank + end; }
			}
			LeaderboardEntry_t[] chosen = ranked.Where(e => e.m_nGlobalRank >= from && e.m_nGlobalRank <= to).ToArray();
			ulong handle = (ulong)downloads.Count + 1;
			downloads[handle] = chosen;
			return SteamAPI.Answer(new LeaderboardScoresDownloaded_t { m_hSteamLeaderboard = board, m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t(handle), m_cEntryCount = chosen.Length });
		}

		public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t entries, int index, out LeaderboardEntry_t entry, int[] details, int cDetailsMax)
		{
			LeaderboardEntry_t[] list = downloads[entries.m_SteamLeaderboardEntries];
			entry = index >= 0 && index < list.Length ? list[index] : new LeaderboardEntry_t();
			return index >= 0 && index < list.Length;
		}
	}

	public static class SteamFriends
	{
		/// <summary>The local user's name, from the STEAM_PERSONA_NAME setting.</summary>
		public static string GetPersonaName() { return Environment.GetEnvironmentVariable("STEAM_PERSONA_NAME") ?? "Player"; }
		public static string GetFriendPersonaName(CSteamID user) { return user.m_SteamID == SteamUserStats.LocalUser.m_SteamID ? GetPersonaName() : "[unknown]"; }
		/// <summary>
		/// Always false, meaning the name is already at hand. In Steamworks, true means the data
		/// must be fetched and a callback follows.
		/// </summary>
		public static bool RequestUserInformation(CSteamID user, bool bRequireNameOnly) { return false; }
	}

	public static class SteamApps
	{
		static readonly HashSet<uint> owned = new HashSet<uint>();
		public static bool BIsDlcInstalled(AppId_t appID) { return owned.Contains(appID.m_AppId); }
		/// <summary>For a test's own call only: no start, setting or file grants a DLC.</summary>
		internal static void GrantDlcForTest(AppId_t appID) { owned.Add(appID.m_AppId); }
		internal static void Clear() { owned.Clear(); }
	}
}

/// <summary>Steamworks' sample script: Initialized once SteamAPI.Init has succeeded.</summary>
public class SteamManager : UnityEngine.MonoBehaviour
{
	public static bool Initialized { get { return Steamworks.SteamAPI.initialized; } }
}
