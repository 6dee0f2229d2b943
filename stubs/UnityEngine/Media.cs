// Stand-in for the engine's sound, animation, sprites, text and immediate-mode GUI. Nothing is
// heard or drawn: each keeps the state that the scripts set and read.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1;
        bool playing;
        double startedAt;

        public void Play()
        {
            playing = clip != null;
            startedAt = Time.real;
        }

        public void Stop() { playing = false; }

        /// <summary>A clip that does not loop stops once its length has passed, in unscaled time.</summary>
        public bool isPlaying { get { return playing && (loop || Time.real - startedAt < clip.length - 1e-6); } }
    }

    public class Animation : Behaviour
    {
        string clip;

        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }

        public void CrossFade(string animation, float fadeLength) { clip = animation; }
        public void Stop() { clip = null; }
        public bool IsPlaying(string name) { return clip == name; }
    }

    public class Sprite : Object
    {
        public Rect rect;
        public Rect textureRect;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// Immediate GUI, y growing downward from the top of the screen. A button is pressed on the
    /// frame the mouse button is released inside it. What a frame drew is listed in drawn.
    /// </summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static readonly System.Collections.Generic.List<string> drawn = new System.Collections.Generic.List<string>();
        static Vector2 origin;

        internal static void BeginFrame()
        {
            origin = new Vector2(0, 0);
            drawn.Clear();
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            drawn.Add(text);
            Vector2 outer = origin;
            origin = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
            func(id);
            origin = outer;
            return clientRect;
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            Vector2 mouse = new Vector2(Input.mousePosition.x - origin.x, Screen.height - Input.mousePosition.y - origin.y);
            return Input.GetMouseButtonUp(0) && position.Contains(mouse);
        }
    }
}
