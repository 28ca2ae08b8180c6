/*
 * Singleton audio player. Awake stores itself as Instance and adds three AudioSources, for cell
 * clicks, buttons and looping background music. PlayMusic loads a clip from Resources by type and
 * plays it unless sound is off; the button and refresh types do nothing. Setting IsPlaySound to
 * false stops all three sources, and setting it to true restarts the background music.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public static MusicManager Instance;
    AudioSource cellSource;
    AudioSource btnSource;
    AudioSource bgmSourcel;

    private bool isPlaySound = true;

    public bool IsPlaySound {
        get {
            return isPlaySound;
        }

        set {
            isPlaySound = value;
            if (!isPlaySound) {
                cellSource.Stop();
                btnSource.Stop();
                bgmSourcel.Stop();
            }else {
                // Re-enabling sound starts only the background music, and does nothing if it is
                // already playing.
                PlayMusic(SoundType.SoundType_bgm);
            }
        }
    }

    private void Awake()
    {
        Instance = this;
        cellSource = gameObject.AddComponent<AudioSource>();
        btnSource = gameObject.AddComponent<AudioSource>();
        bgmSourcel = gameObject.AddComponent<AudioSource>();
        bgmSourcel.loop = true;
    }

    public void PlayMusic(SoundType type)
    {
        if (!isPlaySound)
            return;
        switch (type)
        {
            case SoundType.SoundType_cell:
                AudioClip cellClip = Resources.Load<AudioClip>("sound/click");
                cellSource.clip = cellClip;
                cellSource.Play();
                break;
            case SoundType.SoundType_btn:
                break;
            case SoundType.SoundType_refresh:
                break;
            case SoundType.SoundType_bgm:
                // The isPlaying check keeps repeated calls from restarting the looping track from
                // the beginning.
                if (!bgmSourcel.isPlaying)
                {
                    AudioClip bgmClip = Resources.Load<AudioClip>("sound/bgm_1");
                    bgmSourcel.clip = bgmClip;
                    bgmSourcel.Play();
                }
                break;
        }

    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
	
	}
}
