// Stand-in for the Unity engine: Animation, the legacy player of clips. Moves nothing; keeps its clips as
// AnimationStates (by name, enumerable) and plays them on the game clock: with the wrap mode Default, Once or
// Clamp a clip is playing until its length has passed (a blank clip has length 0, so it ends at once), with
// Loop, PingPong or ClampForever until Stop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        #region Fields
        private AnimationClip _clip;
        private WrapMode _wrapMode = WrapMode.Default;
        private List<AnimationState> _states = new List<AnimationState>();
        #endregion

        #region Properties
        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                if (value != null && Find(value.name) == null)
                {
                    AddClip(value, value.name);
                }
            }
        }

        public WrapMode wrapMode
        {
            get { return _wrapMode; }
            set { _wrapMode = value; }
        }

        public AnimationState this[string name]
        {
            get { return Find(name); }
        }
        #endregion

        #region Clips
        public void AddClip(AnimationClip clip, string newName)
        {
            List<AnimationState> states = States();
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(this, clip, newName));
        }

        public IEnumerator GetEnumerator()
        {
            return States().ToArray().GetEnumerator();
        }

        /// <summary>The states of this Animation; after Instantiate copied the list, the copy gets its own states.</summary>
        private List<AnimationState> States()
        {
            if (_states.Count > 0 && _states[0]._owner != this)
            {
                List<AnimationState> own = new List<AnimationState>();
                foreach (AnimationState state in _states)
                {
                    own.Add(state.CopyFor(this));
                }
                _states = own;
            }
            return _states;
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState state in States())
            {
                if (state.name == name)
                {
                    return state;
                }
            }
            return null;
        }
        #endregion

        #region Playback
        public bool Play()
        {
            return _clip != null && Play(_clip.name);
        }

        /// <summary>Plays the named clip and stops the others; false if there is no such clip.</summary>
        public bool Play(string animation)
        {
            AnimationState target = Find(animation);
            if (target == null)
            {
                return false;
            }
            foreach (AnimationState state in States())
            {
                if (state != target)
                {
                    state.Stop();
                }
            }
            target.Start(_wrapMode);
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState state in States())
            {
                state.Stop();
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = Find(name);
            return state != null && state.IsRunning(_wrapMode);
        }
        #endregion
    }
}
