/*
 * Plays background music and sound effects chosen by clip name from inspector-assigned arrays. It
 * uses one looping AudioSource plus a pool of 16 effect sources, all added to a persistent object
 * in Awake. A shared SoundVolume holds the BGM and SE levels and a mute switch, and Update copies
 * them onto every source each frame, so a change to those fields takes effect on the next frame.
 * Other classes reach the component through the lazily found static Instance.
 */
using UnityEngine;

public class SoundVolume
{
    public float BGM = 1.0f;
    public float SE = 1.0f;
    public bool Mute;

    public SoundVolume() { }

    public void Init()
    {
        this.BGM = 1.0f;
        this.SE = 1.0f;
        this.Mute = false;
    }
}

public class SoundController : MonoBehaviour
{
    static protected SoundController instance;
    public static SoundController Instance
    {
        get
        {
            // While the cached reference is null, each access searches the scene. If nothing is
            // found, a warning is logged, null is returned, and the search runs again on the next
            // access.
            if (instance == null)
            {
                instance = (SoundController)FindObjectOfType(typeof(SoundController));

                if (instance == null)
                {
                    Debug.LogWarning(typeof(SoundController) + "is nothing");
                }
            }

            return instance;
        }
    }

    private AudioSource BGMsource;
    public AudioClip[] BGM;
    /// <summary>
    /// Sixteen sources let up to 16 effects overlap; PlaySE drops a request when every source is
    /// busy.
    /// </summary>
    private AudioSource[] SEsource = new AudioSource[16];
    public AudioClip[] SE;

    public SoundVolume volume = new SoundVolume();

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        this.BGMsource = this.gameObject.AddComponent<AudioSource>();
        this.BGMsource.loop = true;

        for (var i = 0; i < SEsource.Length; i++)
        {
            this.SEsource[i] = this.gameObject.AddComponent<AudioSource>();
        }
    }

    void Update()
    {
        this.BGMsource.mute = this.volume.Mute;

        foreach (AudioSource _se in this.SEsource)
        {
            _se.mute = this.volume.Mute;
        }

        this.BGMsource.volume = this.volume.BGM;
        foreach (AudioSource _se in this.SEsource)
        {
            _se.volume = this.volume.SE;
        }
    }

    public void PlayBGM(string _name)
    {
        for (var i = 0; i < BGM.Length; i++)
        {
            if (BGM[i] != null && BGM[i].name == _name)
            {
                // If the clip is already assigned, the music keeps playing instead of restarting.
                // A name with no match also leaves the current music unchanged.
                if (BGMsource.clip != BGM[i])
                {
                    BGMsource.Stop();
                    BGMsource.clip = BGM[i];
                    BGMsource.Play();
                    return;
                }
            }
        }
    }

    public void StopBGM()
    {
        this.BGMsource.Stop();
        // Clearing the clip lets a later PlayBGM with the same name start it again, because
        // PlayBGM skips a clip that is already assigned.
        this.BGMsource.clip = null;
    }

    public void PauseBGM()
    {
        // The clip stays assigned after pausing, so PlayBGM with the same name will not resume it.
        this.BGMsource.Pause();
    }

    public void PlaySE(string _name)
    {
        for (var i = 0; i < SE.Length; i++)
        {
            if (SE[i] != null && SE[i].name == _name)
            {
                
                foreach (AudioSource _se in this.SEsource)
                {
                    // The first idle source in the pool takes the clip. Clip names are matched
                    // exactly, and an unknown name plays nothing.
                    if (!_se.isPlaying)
                    {
                        _se.clip = SE[i];
                        _se.Play();
                        return;
                    }
                }
            }
        }
    }

    public void StopSE()
    {
        foreach (AudioSource _se in this.SEsource)
        {
            _se.Stop();
            // Stops and empties every source in the pool, including sources that were idle.
            _se.clip = null;
        }
    }
}
