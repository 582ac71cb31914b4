/*
 * One shared InControl action set whose single action, A, has the device's Action1 control as its
 * default binding.
 */
using InControl;

public class PlayerBindings {

	public static readonly PlayerBindings Instance = new PlayerBindings();

	public Actions bindings = new Actions();

	public class Actions : PlayerActionSet {

		public PlayerAction A;

		public Actions()
		{
			A = new PlayerAction("A", this);
			A.AddDefaultBinding(InputControlType.Action1);
		}
	}
}
