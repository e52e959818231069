/*
 * Plays sound effects from SoundController.Instance.SE on one AudioSource, with fade-out, fade-in
 * and looping. The static methods act on the last SEController to wake, held in obj. They pick a
 * clip by name and set the fade state, and Update then moves the volume each frame after any
 * delay. A fade-out stops and clears the clip once silent, while LoopSE keeps any clip already set
 * and only changes its volume.
 */
using UnityEngine;

public class SEController : MonoBehaviour
{
    static GameObject obj;
    AudioSource SEsource;

    float endTime;//フェード終わりにかかる時間
    float currentTime;//始まった時から経過した時間
    float delayTime;//始まるまでのディレイ
    /// <summary>
    /// Fade-in length in seconds, used like endTime but rising.
    /// </summary>
    float fadeTime;
    /// <summary>
    /// Drives the fade-out in Update and is cleared when it finishes.
    /// </summary>
    bool FadeStart;
    bool FadeInStart;

    void Awake()
    {
        // A later instance overwrites obj, so the static calls follow the last one woken.
        obj = gameObject;
        obj.GetComponent<SEController>().SEsource = gameObject.GetComponent<AudioSource>();
    }

    /// <summary>
    /// 名前で指定したSEを再生し、フェードアウトさせる
    /// </summary>
    /// <param name="_name">再生するSEの名前</param>
    /// <param name="_endTime">フェード終わりにかかる時間</param>
    /// <param name="_delayTime">フェード開始までのディレイ</param>
    public static void FadeOutSE(string _name, float _endTime, float _delayTime)
    {
        for (int i = 0; i < SoundController.Instance.SE.Length; i++)
        {
            if (SoundController.Instance.SE[i] != null)
            {
                if (SoundController.Instance.SE[i].name == _name)
                {
                    // If no clip matches the name, the previous clip is kept and played; with
                    // several matches the last one wins.
                    obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
                }
            }
        }

        obj.GetComponent<SEController>().endTime = _endTime;
        obj.GetComponent<SEController>().SEsource.Play();
        // Reset so the fade starts from full volume once any delay has run out.
        obj.GetComponent<SEController>().currentTime = 0;
        obj.GetComponent<SEController>().delayTime = _delayTime;
        obj.GetComponent<SEController>().FadeStart = true;
        obj.GetComponent<SEController>().FadeInStart = false;
        obj.GetComponent<SEController>().SEsource.loop = false;
        obj.GetComponent<SEController>().SEsource.volume = 1;
    }

    public static void FadeOutSE(string _name, float _endTime)
    {
        FadeOutSE(_name, _endTime, 0);
    }

    public static void FadeInSE(string _name, float _fadeTime)
    {
        FadeInSE(_name, _fadeTime, 0);
    }

    public static void FadeInSE(string _name, float _fadeTime, float _delayTime)
    {
        for (int i = 0; i < SoundController.Instance.SE.Length; i++)
        {
            if (SoundController.Instance.SE[i] != null)
            {
                if (SoundController.Instance.SE[i].name == _name)
                {
                    obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
                }
            }
        }

        obj.GetComponent<SEController>().fadeTime = _fadeTime;
        obj.GetComponent<SEController>().SEsource.Play();
        obj.GetComponent<SEController>().currentTime = 0;
        obj.GetComponent<SEController>().delayTime = _delayTime;
        obj.GetComponent<SEController>().FadeInStart = true;
        obj.GetComponent<SEController>().FadeStart = false;
        obj.GetComponent<SEController>().SEsource.loop = false;
        obj.GetComponent<SEController>().SEsource.volume = 0;
    }

    public static void LoopSE(string _name, float _volume)
    {
        // A loop starts only when no clip is set. While any clip is present, including one left
        // after a fade-in, the call only changes the volume.
        if (obj.GetComponent<SEController>().SEsource.clip == null)
        {
            for (int i = 0; i < SoundController.Instance.SE.Length; i++)
            {
                if (SoundController.Instance.SE[i] != null)
                {
                    if (SoundController.Instance.SE[i].name == _name)
                    {
                        obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
                    }
                }
            }

            obj.GetComponent<SEController>().SEsource.volume = _volume;
            obj.GetComponent<SEController>().SEsource.loop = true;
            obj.GetComponent<SEController>().SEsource.Play();
        }
        else
        {
            obj.GetComponent<SEController>().SEsource.volume = _volume;
        }
    }

    /// <summary>
    /// SE終了
    /// </summary>
    public static void SEend()
    {
        obj.GetComponent<SEController>().SEsource.Stop();
        // Clearing the clip lets the next LoopSE call start a new loop.
        obj.GetComponent<SEController>().SEsource.clip = null;
    }

    void Update()
    {
        if (FadeStart)
        {
            // delayTime counts down in frame time first; the frame that brings it to zero or below
            // does not yet advance the fade.
            if (delayTime > 0)
            {
                delayTime -= Time.deltaTime;
            }
            else
            {
                currentTime += Time.deltaTime;
                // Clamping makes the last frame land exactly on endTime, so the equality check
                // below can end the fade. Example: with endTime 2, after 2.1 s currentTime is held
                // at 2, Lerp(1, 0, 1) gives volume 0, and SEend stops the clip.
                if (currentTime > endTime)
                {
                    currentTime = endTime;
                }
                SEsource.volume = Mathf.Lerp(1, 0, currentTime / endTime);
                if (currentTime == endTime)
                {
                    FadeStart = false;
                    SEend();
                }
            }
        }

        if (FadeInStart)
        {
            if (delayTime > 0)
            {
                delayTime -= Time.deltaTime;
            }
            else
            {
                // Same steps as the fade-out but rising from 0 to 1; afterwards the clip keeps
                // playing at full volume until it ends.
                currentTime += Time.deltaTime;
                if (currentTime > fadeTime)
                {
                    currentTime = fadeTime;
                }
                SEsource.volume = Mathf.Lerp(0, 1, currentTime / fadeTime);
                if (currentTime == fadeTime)
                {
                    FadeInStart = false;
                }
            }
        }
    }
}
