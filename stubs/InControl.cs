// Stand-in for the InControl input asset: pads are attached by the host, and a pad button is read
// as Unity's joystick button through Input.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace InControl
{
	public enum InputControlType { Action1 }

	public class InputDevice
	{
		public static readonly InputDevice Null = new InputDevice("None");
		public string Name;
		public InputDevice(string name) { Name = name; }
	}

	public static class InputManager
	{
		public static List<InputDevice> Devices = new List<InputDevice>();
		public static InputDevice ActiveDevice { get { return Devices.LastOrDefault() ?? InputDevice.Null; } }
		public static void AttachDevice(InputDevice device) { Devices.Add(device); }
	}

	public class PlayerActionSet { }

	public class PlayerAction
	{
		public string Name;
		List<InputControlType> bindings = new List<InputControlType>();

		public PlayerAction(string name, PlayerActionSet owner) { Name = name; }

		public void AddDefaultBinding(InputControlType control) { bindings.Add(control); }

		/// <summary>A bound pad button went down this frame (Action1 is joystick button 0).</summary>
		public bool WasPressed { get { return bindings.Any(b => Input.GetKeyDown(KeyCode.JoystickButton0 + (int)b)); } }
	}
}
