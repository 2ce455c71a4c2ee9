// A stand-in for the Unity engine's UI text, as far as the game's scripts use it.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        /// <summary>
        /// A plain field here; in Unity, Text.text is a property.
        /// </summary>
        public string text;
        public Color color;
    }
}
