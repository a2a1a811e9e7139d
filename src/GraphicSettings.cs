/*
 * Persists display, audio, language and character-appearance choices in PlayerPrefs and mirrors
 * them in static fields. CheckSettings seeds a default for any missing key, so Load, which runs it
 * first, reads seeded defaults rather than GetInt's zero fallback on a first run. Save writes the
 * values passed to it, while SaveSkin writes whatever the static player_ fields hold, so callers
 * set those fields before calling it. ApplyResolution and ApplyQuality turn the 1-based ids into
 * Screen and QualitySettings calls.
 */
using UnityEngine;

public class GraphicSettings : MonoBehaviour
{
	public static int resolution_id;
	
	public static int fullscreen_id;
	
	public static int quality_id;
	
	public static int bloom_id;
	
	public static int language_id;
	
	public static int music_volume_id;
	
	public static int sfx_volume_id;
	
	public static int speech_volume_id;
	
	public static int monitor_id;
	
	/// <summary>
	/// The player_ fields start at 1 until Load overwrites them with stored values.
	/// </summary>
	public static int player_hair = 1;
	
	public static int player_skin = 1;
	
	public static int player_top = 1;
	
	public static int player_bottom = 1;
	
	public static int player_shoes = 1;
	
	public static int player_glasses = 1;
	
	/// <summary>
	/// Writes a default only for keys that are absent and never overwrites a stored value. Ids
	/// default to 1 except fullscreen (2, windowed), quality (3) and the monitor index (0), and the
	/// three volumes default to 80.
	/// </summary>
	public static void CheckSettings()
	{
		if (!PlayerPrefs.HasKey("resolution"))
		{
			PlayerPrefs.SetInt("resolution", 1);
		}
		if (!PlayerPrefs.HasKey("fullscreen"))
		{
			PlayerPrefs.SetInt("fullscreen", 2);
		}
		if (!PlayerPrefs.HasKey("quality"))
		{
			PlayerPrefs.SetInt("quality", 3);
		}
		if (!PlayerPrefs.HasKey("bloom"))
		{
			PlayerPrefs.SetInt("bloom", 1);
		}
		if (!PlayerPrefs.HasKey("language"))
		{
			PlayerPrefs.SetInt("language", 1);
		}
		if (!PlayerPrefs.HasKey("music_volume"))
		{
			PlayerPrefs.SetInt("music_volume", 80);
		}
		if (!PlayerPrefs.HasKey("sfx_volume"))
		{
			PlayerPrefs.SetInt("sfx_volume", 80);
		}
		if (!PlayerPrefs.HasKey("speech_volume"))
		{
			PlayerPrefs.SetInt("speech_volume", 80);
		}
		if (!PlayerPrefs.HasKey("UnitySelectMonitor"))
		{
			PlayerPrefs.SetInt("UnitySelectMonitor", 0);
		}
		if (!PlayerPrefs.HasKey("player_hair"))
		{
			PlayerPrefs.SetInt("player_hair", 1);
		}
		if (!PlayerPrefs.HasKey("player_skin"))
		{
			PlayerPrefs.SetInt("player_skin", 1);
		}
		if (!PlayerPrefs.HasKey("player_top"))
		{
			PlayerPrefs.SetInt("player_top", 1);
		}
		if (!PlayerPrefs.HasKey("player_bottom"))
		{
			PlayerPrefs.SetInt("player_bottom", 1);
		}
		if (!PlayerPrefs.HasKey("player_shoes"))
		{
			PlayerPrefs.SetInt("player_shoes", 1);
		}
		if (!PlayerPrefs.HasKey("player_glasses"))
		{
			PlayerPrefs.SetInt("player_glasses", 1);
		}
	}
	
	public static void Load()
	{
		// Seeding first guarantees every key read below exists.
		CheckSettings();
		resolution_id = PlayerPrefs.GetInt("resolution");
		fullscreen_id = PlayerPrefs.GetInt("fullscreen");
		quality_id = PlayerPrefs.GetInt("quality");
		bloom_id = PlayerPrefs.GetInt("bloom");
		language_id = PlayerPrefs.GetInt("language");
		music_volume_id = PlayerPrefs.GetInt("music_volume");
		sfx_volume_id = PlayerPrefs.GetInt("sfx_volume");
		speech_volume_id = PlayerPrefs.GetInt("speech_volume");
		monitor_id = PlayerPrefs.GetInt("UnitySelectMonitor");
		player_hair = PlayerPrefs.GetInt("player_hair");
		player_skin = PlayerPrefs.GetInt("player_skin");
		player_top = PlayerPrefs.GetInt("player_top");
		player_bottom = PlayerPrefs.GetInt("player_bottom");
		player_shoes = PlayerPrefs.GetInt("player_shoes");
		player_glasses = PlayerPrefs.GetInt("player_glasses");
	}
	
	/// <summary>
	/// Updates only PlayerPrefs, not the static fields, so those keep their old values until Load
	/// runs again.
	/// </summary>
	public static void Save(int res, int fullscr, int qual, int bloom, int lang, int mus, int sfx, int speech, int monitor)
	{
		// Every settings key is written below anyway, so this call only affects the appearance
		// keys.
		CheckSettings();
		PlayerPrefs.SetInt("resolution", res);
		PlayerPrefs.SetInt("fullscreen", fullscr);
		PlayerPrefs.SetInt("quality", qual);
		PlayerPrefs.SetInt("bloom", bloom);
		PlayerPrefs.SetInt("language", lang);
		PlayerPrefs.SetInt("music_volume", mus);
		PlayerPrefs.SetInt("sfx_volume", sfx);
		PlayerPrefs.SetInt("speech_volume", speech);
		PlayerPrefs.SetInt("UnitySelectMonitor", monitor);
	}
	
	public static void SaveSkin()
	{
		// As in Save, this seeds only keys not written below, which here are the display, audio,
		// language and monitor keys.
		CheckSettings();
		PlayerPrefs.SetInt("player_hair", player_hair);
		PlayerPrefs.SetInt("player_skin", player_skin);
		PlayerPrefs.SetInt("player_top", player_top);
		PlayerPrefs.SetInt("player_bottom", player_bottom);
		PlayerPrefs.SetInt("player_shoes", player_shoes);
		PlayerPrefs.SetInt("player_glasses", player_glasses);
	}
	
	public static void ApplyResolution(int id_res, int id_flscr)
	{
		// The window is first forced to 800x600 windowed, so an id_res outside 1 to 11 leaves it
		// in that mode.
		Screen.SetResolution(800, 600, false);
		// Any id_flscr other than 1, including the default 2, gives windowed mode.
		bool fullScr = false;
		if (id_flscr == 1)
		{
			fullScr = true;
		}
		else if (id_flscr == 2)
		{
			fullScr = false;
		}
		// Example: id_res 4 with id_flscr 1 requests 1280x720 fullscreen.
		if (id_res == 1)
		{
			Screen.SetResolution(800, 600, fullScr);
		}
		else if (id_res == 2)
		{
			Screen.SetResolution(1024, 600, fullScr);
		}
		else if (id_res == 3)
		{
			Screen.SetResolution(1024, 768, fullScr);
		}
		else if (id_res == 4)
		{
			Screen.SetResolution(1280, 720, fullScr);
		}
		else if (id_res == 5)
		{
			Screen.SetResolution(1280, 1024, fullScr);
		}
		else if (id_res == 6)
		{
			Screen.SetResolution(1366, 768, fullScr);
		}
		else if (id_res == 7)
		{
			Screen.SetResolution(1440, 900, fullScr);
		}
		else if (id_res == 8)
		{
			Screen.SetResolution(1600, 900, fullScr);
		}
		else if (id_res == 9)
		{
			Screen.SetResolution(1600, 1200, fullScr);
		}
		else if (id_res == 10)
		{
			Screen.SetResolution(1920, 1080, fullScr);
		}
		else if (id_res == 11)
		{
			Screen.SetResolution(1920, 1200, fullScr);
		}
	}
	
	public static void ApplyQuality(int id_qual)
	{
		// Unity quality levels are 0-based, so the default id 3 selects level index 2.
		QualitySettings.SetQualityLevel(id_qual - 1);
	}
}
