// A plain stand-in for the Unity engine's UI: what the game's scripts set on the screen.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public Image image;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        /// <summary>
        /// The console host has no UI under a finger: its buttons are pressed by name.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}
