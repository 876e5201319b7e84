/*
 * Keeps one AudioSource per soundtrack layer on its own object and plays the layers only while
 * SettingsDataStore.EnableMusic is true. Awake publishes the latest instance for other scripts.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Plays the soundtrack, one AudioSource a layer, only while music is enabled in the settings.
/// </summary>
public class AudioManager : MonoBehaviour {

    public static AudioManager Instance { get; private set; }

    private readonly List<AudioSource> soundtrackLayers = new List<AudioSource>();

    #region Public Methods

    /// <summary>
    /// Each call adds new sources, so naming a layer twice gives it two sources.
    /// </summary>
    public void SetBaseSoundtrackLayers(params string[] layers) {
        foreach (var layer in layers) {
            var source = gameObject.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Music/" + layer);
            soundtrackLayers.Add(source);
        }
        ResumeSoundtrackIfStopped();
    }

    public void StopSoundtrack() {
        soundtrackLayers.ForEach(source => source.Stop());
    }

    public void ResumeSoundtrackIfStopped() {
        // With music off nothing starts, and sources already playing are left alone.
        if (!SettingsDataStore.EnableMusic) {
            return;
        }
        // Only stopped sources are started, so a playing layer is never restarted from the
        // beginning.
        soundtrackLayers.FindAll(source => !source.isPlaying).ForEach(source => source.Play());
    }

    #endregion Public Methods

    #region Life Cycle

    private void Awake() {
        Instance = this;
    }

    #endregion Life Cycle
}
