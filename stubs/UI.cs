/*
 * Stand-in for Unity's uGUI (UnityEngine.UI Text and Button) and UnityEngine.Events: a Button runs
 * its onClick listeners when the mouse is pressed and released inside its screen rect while it is
 * active.
 */
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> lListeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => lListeners.Add(call);
		public void Invoke() { foreach (UnityAction a in lListeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		// Stand-in only: the button's rect in screen pixels, origin bottom left.
		public Rect rect;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
