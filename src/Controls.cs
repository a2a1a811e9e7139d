using UnityEngine;

/// <summary>
/// Keeps the nine InputControl bindings in PlayerPrefs, the primary and secondary input of each by
/// name; load leaves the defaults where nothing was saved.
/// </summary>
public static class Controls {

	static readonly string[] names = { "Up", "Down", "Left", "Right", "Punch left", "Punch right", "Kick", "Quick select", "Menu" };

	public static void save () {
		foreach (KeyMapping key in InputControl.getKeysList()) {
			if (System.Array.IndexOf(names, key.name) < 0) continue;
			PlayerPrefs.SetString("controls_" + key.name + "_1", "" + key.primaryInput);
			PlayerPrefs.SetString("controls_" + key.name + "_2", "" + key.secondaryInput);
		}
	}

	public static void load () {
		foreach (string name in names) {
			if (!PlayerPrefs.HasKey("controls_" + name + "_1")) continue;
			InputControl.setKey(name, to_input(PlayerPrefs.GetString("controls_" + name + "_1")), to_input(PlayerPrefs.GetString("controls_" + name + "_2")), null);
		}
	}

	// An input is saved as the name it shows: a key's name, or "Joystick Button1".
	static CustomInput to_input (string saved) {
		KeyCode key;
		JoystickButton button;
		if (saved.StartsWith("Joystick ") && System.Enum.TryParse(saved.Substring(9), out button))
			return new JoystickInput(button, Joystick.AllJoysticks, KeyModifier.NoModifier);
		if (System.Enum.TryParse(saved, out key))
			return new KeyboardInput(key);
		return null;
	}
}
