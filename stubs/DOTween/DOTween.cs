// Stand-in for DOTween (DG.Tweening): sequences of callbacks, played on the frames of the Unity stand-in.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Sequence
    {
        internal readonly List<TweenCallback> callbacks = new List<TweenCallback>();

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(callback);
            return this;
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// The sequence starts playing on the next frame.
        /// </summary>
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            SequencePlayer.Get().playing.Add(sequence);
            return sequence;
        }
    }

    /// <summary>
    /// Plays the sequences: a sequence of callbacks alone reaches all of them on its first frame,
    /// and runs them in order.
    /// </summary>
    class SequencePlayer : MonoBehaviour
    {
        static SequencePlayer player;
        internal readonly List<Sequence> playing = new List<Sequence>();

        internal static SequencePlayer Get()
        {
            if (player == null)
            {
                player = new GameObject("[DOTween]").AddComponent<SequencePlayer>();
                DontDestroyOnLoad(player);
            }
            return player;
        }

        void Update()
        {
            foreach (Sequence sequence in playing.ToArray())
            {
                playing.Remove(sequence);
                foreach (TweenCallback callback in sequence.callbacks)
                    callback();
            }
        }
    }
}
