using UnityEngine;

/// <summary>
/// The music box: one instance kept across scene loads, with a menu track and a game track.
/// </summary>
public class MusicScr : MonoBehaviour {
    public static MusicScr instance;
    public AudioSource menuMusic;
    public AudioSource gameMusic;
    AudioSource nowPlay;

    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void playMenu() {
        playTrack(menuMusic);
    }

    public void playGame() {
        playTrack(gameMusic);
    }

    /// <summary>
    /// A track that is already playing goes on; the other one stops.
    /// </summary>
    void playTrack(AudioSource track) {
        if (nowPlay == track && track.isPlaying) {
            return;
        }
        if (nowPlay != null) {
            nowPlay.Stop();
        }
        nowPlay = track;
        nowPlay.Play();
    }

    public void pause() {
        if (nowPlay != null) {
            nowPlay.Pause();
        }
    }

    public void continuePlay() {
        if (nowPlay != null) {
            nowPlay.UnPause();
        }
    }

    public void stop() {
        if (nowPlay != null) {
            nowPlay.Stop();
        }
    }
}
