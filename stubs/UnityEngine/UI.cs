// Stand-in for the game engine's 2D and UI types (UnityEngine, UnityEngine.UI), not the engine
// itself: placeholder sprites with a name, renderers, and Image, Button and Text that only hold
// their state; nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>A blank placeholder sprite with a name.</summary>
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class CanvasRenderer : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
}
