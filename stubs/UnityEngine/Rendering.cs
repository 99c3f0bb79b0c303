// A stand-in for Unity's engine, not Unity itself: sprites, text and sound hold their state and
// draw nothing; the host prints what they show, and a sound prints that it plays or stops.
using System;

namespace UnityEngine {
    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class Sprite : Object {}

    public class SpriteRenderer : Component {
        public Sprite sprite { get; set; }
    }

    public class GUIText : Behaviour {
        public Color color { get; set; }
    }

    public class AudioSource : Behaviour {

        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Console.WriteLine(name + " plays");
        }

        public void Stop() {
            isPlaying = false;
            Console.WriteLine(name + " stops");
        }
    }

    public struct Color {
        public float r, g, b, a;
    }
}
