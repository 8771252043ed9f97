// Stand-in for the Unity engine: animation, sound and sprites. Nothing is drawn or heard; each keeps what was last played or set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        public string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// An unknown name gets a new state here, where Unity returns null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                {
                    state = states[name] = new AnimationState();
                }
                return state;
            }
        }

        public void Play(string animation)
        {
            playing = animation;
        }

        public void CrossFade(string animation)
        {
            playing = animation;
        }

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            // isPlaying never turns false here, unlike Unity, where it does once the clip ends.
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Sprite : Object
    {
    }
}
