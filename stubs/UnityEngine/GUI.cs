// Stand-in for the Unity engine: immediate-mode GUI calls, kept as drawn and clicked through Engine.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style) { Engine.Draw("Box", position, text, style); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Engine.Draw("Box", position, Engine.Content(image), style); }
        public static void Box(Rect position, Texture image) { Engine.Draw("Box", position, Engine.Content(image), null); }
        /// <summary>
        /// Returns true only for a point set through Engine's Click or Hold, never for real mouse
        /// input as in Unity.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return Engine.Button("Button", position, text, style); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Engine.Button("Button", position, Engine.Content(image), style); }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Engine.Button("RepeatButton", position, Engine.Content(image), style); }
    }
}
