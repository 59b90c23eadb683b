// Engine stand-in, not the engine: plain replacements for the UI components of the game engine's
// UnityEngine.UI API that src/, the example and the tests call. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }
}
