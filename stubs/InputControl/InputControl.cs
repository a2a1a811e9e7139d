// A stand-in for the InputControl asset (an input manager from the asset store): named key bindings
// with a primary and a secondary input, read through Unity's Input.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum Joystick { AllJoysticks = 0, Joystick1, Joystick2, Joystick3, Joystick4 }

public enum JoystickButton { Button1 = 1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, Button10, Button11, Button12 }

public abstract class CustomInput
{
	public abstract bool isPressed(bool exactKeyModifiers);
	public abstract bool isPressedDown(bool exactKeyModifiers);
}

public class KeyboardInput : CustomInput
{
	public readonly KeyCode key;
	public KeyboardInput(KeyCode key) { this.key = key; }
	public override bool isPressed(bool exactKeyModifiers) { return Input.GetKey(key); }
	public override bool isPressedDown(bool exactKeyModifiers) { return Input.GetKeyDown(key); }
	public override string ToString() { return key.ToString(); }
}

public class JoystickInput : CustomInput
{
	public readonly JoystickButton button;
	public JoystickInput(JoystickButton button, Joystick target, KeyModifier modifiers) { this.button = button; }
	KeyCode Key { get { return KeyCode.JoystickButton0 + ((int)button - 1); } }
	public override bool isPressed(bool exactKeyModifiers) { return Input.GetKey(Key); }
	public override bool isPressedDown(bool exactKeyModifiers) { return Input.GetKeyDown(Key); }
	public override string ToString() { return "Joystick " + button; }
}

public class KeyMapping
{
	public string name;
	public CustomInput primaryInput;
	public CustomInput secondaryInput;
	public bool isPressed(bool exact) { return Inputs.Any(i => i.isPressed(exact)); }
	public bool isPressedDown(bool exact) { return Inputs.Any(i => i.isPressedDown(exact)); }
	IEnumerable<CustomInput> Inputs { get { return new[] { primaryInput, secondaryInput }.Where(i => i != null); } }
}

public static class InputControl
{
	static readonly List<KeyMapping> keys = new List<KeyMapping>();

	/// <summary>Binds a name; a name bound before keeps its place in the list.</summary>
	public static KeyMapping setKey(string name, CustomInput primary, CustomInput secondary = null, CustomInput third = null)
	{
		KeyMapping mapping = keys.FirstOrDefault(k => k.name == name);
		if (mapping == null) { mapping = new KeyMapping { name = name }; keys.Add(mapping); }
		mapping.primaryInput = primary; mapping.secondaryInput = secondary;
		return mapping;
	}
	public static KeyMapping setKey(string name, KeyCode primary, CustomInput secondary = null, CustomInput third = null)
	{
		return setKey(name, new KeyboardInput(primary), secondary, third);
	}

	public static List<KeyMapping> getKeysList() { return keys; }

	public static bool GetButton(string name, bool exactKeyModifiers = false) { KeyMapping k = keys.FirstOrDefault(x => x.name == name); return k != null && k.isPressed(exactKeyModifiers); }
	public static bool GetButtonDown(string name, bool exactKeyModifiers = false) { KeyMapping k = keys.FirstOrDefault(x => x.name == name); return k != null && k.isPressedDown(exactKeyModifiers); }

	/// <summary>The key held now, or null when none is.</summary>
	public static CustomInput currentInput(bool ignoreMouseMovement = true, bool useMouseWheel = false)
	{
		KeyCode key = Enumerable.Range(1, 400).Select(i => (KeyCode)i).FirstOrDefault(Input.GetKey);
		if (key == KeyCode.None) return null;
		if (key >= KeyCode.JoystickButton0) return new JoystickInput((JoystickButton)(key - KeyCode.JoystickButton0 + 1), Joystick.AllJoysticks, KeyModifier.NoModifier);
		return new KeyboardInput(key);
	}
}
