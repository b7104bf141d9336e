/*
 * Plays named sounds configured in the Inspector, either immediately or after a delay. Awake keeps
 * the object across scene loads, records the first instance in a static field, and gives every
 * Sound its own AudioSource on this GameObject with that Sound's settings copied in. Play and Stop
 * look sounds up by Name. PlayDelayed stamps a due time and queues the Sound, and Update starts
 * every queued sound whose time has come.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace Audio
{
    public class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to run Awake; any later AudioManager destroys its own
        /// GameObject there.
        /// </summary>
        public static AudioManager audioManagerInstance;

        public List<Sound> SoundQueue = new List<Sound>();

        public Sound[] Sounds;

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (audioManagerInstance == null)
            {
                audioManagerInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }

            foreach (Sound sound in Sounds)
            {
                sound.Source = gameObject.AddComponent<AudioSource>();
            }

            UpdateSounds();
        }

        /// <summary>
        /// Must run after any change to a Sound's fields, because the AudioSource only sees the
        /// values copied across here.
        /// </summary>
        public void UpdateSounds()
        {
            foreach (Sound sound in Sounds)
            {
                sound.Source.clip = sound.Clip;
                sound.Source.volume = sound.Volume;
                sound.Source.pitch = sound.Pitch;
                sound.Source.loop = sound.Loop;
            }
        }

        /// <summary>
        /// Sets every Sfx-type sound to the same volume; sounds of other types keep theirs.
        /// </summary>
        public void SetSfxVolume(float volume)
        {
            foreach (Sound s in Array.FindAll(Sounds, x => x.Type == SoundType.Sfx))
            {
                s.Volume = volume;
            }
            UpdateSounds();
        }

        private void Update()
        {
            // Delay holds an absolute Unix time in milliseconds, so a sound is due once the clock
            // reaches it.
            var sounds = SoundQueue.FindAll(x => x.Delay <= DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());

            if (sounds != null)
            {
                foreach (var sound in sounds)
                {
                    // Starts the source directly, unlike Play, which leaves an already playing
                    // sound alone.
                    sound.Source.Play();
                    SoundQueue.Remove(sound);
                }
            }
        }

        public void Play(string name)
        {
            Sound s = Array.Find(Sounds, x => x.Name == name);
            if (s == null)
            {
                Debug.LogWarning($"Did not find sound with the name {name}");
                return;
            }

            // An already playing sound is not restarted.
            if (!s.Source.isPlaying)
            {
                s.Source.Play();
            }
        }

        public void Stop(string name)
        {
            Sound s = Array.Find(Sounds, x => x.Name == name);
            if (s == null)
            {
                Debug.LogWarning($"Did not find sound with the name {name}");
                return;
            }

            s.Source.Stop();
        }

        public void PlayDelayed(string name, long delay)
        {
            Sound s = Array.Find(Sounds, x => x.Name == name);
            if (s == null)
            {
                Debug.LogWarning($"Did not find sound with the name {name}");
                return;
            }

            // Example: a delay of 200 requested at time T stores T+200, and the sound starts in
            // the first frame at or after that. The Sound object is shared, so queuing the same
            // name twice before it fires moves the due time of both entries.
            s.Delay = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + delay;
            SoundQueue.Add(s);
        }
    }
}
