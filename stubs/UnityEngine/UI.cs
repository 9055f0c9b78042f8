// Stand-in for Unity's canvases, its UI (texts, buttons, images) and its scene manager (a host
// program, not rebuilt here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action listener)
			{
				listeners.Add(listener);
			}

			public void Invoke()
			{
				foreach (Action listener in listeners.ToArray())
					listener();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name)
		{
			Engine.Load(name);
		}
	}
}
