// Stand-in for Unity's UI module (UnityEngine.UI): the text, image and button components the
// game's scripts call. Nothing is drawn; the host clicks a button by invoking its onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call) => listeners.Add(call);

			public void Invoke() => listeners.ForEach(call => call());
		}
	}
}
