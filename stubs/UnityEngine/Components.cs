// Stands in for the Unity engine's components and assets that the game uses: sound, animation, physics, sprites and UI.
// There is no sound device, animation system, physics or renderer: each keeps only what the game sets.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
        //the state last played (the stand-in's own)
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Rigidbody2D : Component
    {
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
    }
}
