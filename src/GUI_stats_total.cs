/*
 * Each frame, sums five stat labels under a fixed canvas path into total and shows the sum with a
 * translated suffix. Each value is the text before the label's first space.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_stats_total : MonoBehaviour {
	public int total;

	void Update () {
		// A label such as "12 str" yields 12; int.Parse throws if the label doesn't start with an
		// integer.
		int param1 = int.Parse(GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param1").GetComponent<Text>().text.Split(char.Parse(" "))[0]);
		int param2 = int.Parse(GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param2").GetComponent<Text>().text.Split(char.Parse(" "))[0]);
		int param3 = int.Parse(GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param3").GetComponent<Text>().text.Split(char.Parse(" "))[0]);
		int param4 = int.Parse(GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param4").GetComponent<Text>().text.Split(char.Parse(" "))[0]);
		int param5 = int.Parse(GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param5").GetComponent<Text>().text.Split(char.Parse(" "))[0]);
		total = param1 + param2 + param3 + param4 + param5;
		this.GetComponent<Text>().text = total + " " + LanguageSelector.DisplayTranslatedText(88);
	}
}
