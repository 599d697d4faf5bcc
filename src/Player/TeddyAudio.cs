/*
 * Keeps the last-awoken copy in self and plays a random clip from an array as a one-shot on the
 * object's AudioSource.
 */
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The teddy's sounds, played through its AudioSource.
    /// </summary>
    public class TeddyAudio : MonoBehaviour
    {
        public static TeddyAudio self;

        public AudioClip[] Punch;
        AudioSource source;

        void Awake()
        {
            self = this;
            source = GetComponent<AudioSource>();
        }

        public void PlayRandom(AudioClip[] clips)
        {
            source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
        }
    }
}
