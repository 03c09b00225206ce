// Stand-in for the Unity engine's GUILayout (written from the callers and Unity's public docs).
namespace UnityEngine
{
	// Nothing is drawn; a control answers a click that the host queued for its label (EngineHost.PendingGuiClicks), once.
	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options)
		{
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return mTakeClick(text);
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return mTakeClick(text) ? !value : value;
		}

		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
		{
			return mTakeClick(selected, texts);
		}

		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
		{
			return mTakeClick(selected, texts);
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		static bool mTakeClick(string aLabel)
		{
			return aLabel != null && EngineHost.PendingGuiClicks.Remove(aLabel);
		}

		static int mTakeClick(int aSelected, string[] aTexts)
		{
			for (int i = 0; i < aTexts.Length; i++)
				if (mTakeClick(aTexts[i]))
					return i;
			return aSelected;
		}
	}
}
