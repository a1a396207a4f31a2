/*
 * Plays battle sound effects and looping background music using clips taken from asset bundles.
 * Init must run first: it creates one background source and a fixed pool of effect sources under
 * the GameLoader object, and it hooks Update into the game loop. Play takes a source from the free
 * queue, plays a one-shot on it and moves it to the busy list; each frame, FreeBusySources returns
 * stopped sources to the queue. Clips are loaded on first use and cached by path. Both switches
 * work through volume, and the sound switch also stops new effects from starting.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightMusicManager : Singleton<FightMusicManager>
{
    /// <summary>
    /// 用来播放音乐和音效的物体
    /// </summary>
    private List<AudioSource> audioSourcesList = new List<AudioSource>();

    /// <summary>
    /// 正在播放的音频
    /// </summary>
    private List<AudioSource> busySources = new List<AudioSource>();
    /// <summary>
    /// 可以播放的音频
    /// </summary>
    private Queue<AudioSource> freeSources = new Queue<AudioSource>();
    /// <summary>
    /// 已经加载的音频Bundle列表
    /// </summary>
    private List<string> bundlesList = new List<string>();
    /// <summary>
    /// 音频Clip缓存
    /// </summary>
    private Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();


    /// <summary>
    /// 背景音效
    /// </summary>
    private AudioSource bgmSource;

    /// <summary>
    /// Holds the source most recently handed out by Play; it is only read inside Play.
    /// </summary>
    private AudioSource tempSource;

    private bool bgmSwitch = true;
    private bool soundSwitch = true;

    /// <summary>
    /// max sets how many effects can sound at once; with the default of 5, a sixth Play while all
    /// five sources are busy is dropped.
    /// </summary>
    public void Init(int max = 5)
    {
        GameObject gameLoader = GameObject.Find("GameLoader");

        //生成背景音效的物体
        GameObject bgm = new GameObject("BgmAudioSource");
        bgm.transform.parent = gameLoader.transform;
        bgmSource = bgm.AddComponent<AudioSource>();



        //生成播放音效的物体
        audioSourcesList = new List<AudioSource>();
        for (int i = 1; i <= max; i++)
        {
            GameObject audioObj = new GameObject(string.Format("AudioSource{0}", i));
            audioObj.transform.parent = gameLoader.transform;
            AudioSource audioSource = audioObj.AddComponent<AudioSource>();
            audioSourcesList.Add(audioSource);
            freeSources.Enqueue(audioSource);
        }

        // Without this hook, busy sources are never returned to the free queue, and Play finds no
        // free source once max effects have started.
        GameLoop.onUpdate += Update;
    }
    public void Play(string bundlePath)
    {
        // With sound switched off, the clip is not loaded either, so nothing is cached until a
        // later call runs with sound on.
        if (!soundSwitch) return;
        AudioClip mAudioClip = null;
        if (clipDict.ContainsKey(bundlePath))
        {
            mAudioClip = clipDict[bundlePath];
        }
        else
        {
            mAudioClip = LoadClip(bundlePath);
            // A failed load is cached too, as null, so later calls for this path skip loading and
            // play nothing.
            clipDict.Add(bundlePath, mAudioClip);
        }


        if (mAudioClip != null)
        {
            tempSource = GetFreeAudioSource();
            // When no source is free, the effect is dropped rather than queued.
            if (tempSource != null)
            {
                tempSource.PlayOneShot(mAudioClip);
                busySources.Add(tempSource);
            }
        }
    }
    /// <summary>
    /// Does not check bgmSwitch; while muted, music still plays at volume 0, so switching it back
    /// on makes the music audible without a restart.
    /// </summary>
    public void PlayBgm(string bundlePath)
    {
        AudioClip mAudioClip = null;
        if (clipDict.ContainsKey(bundlePath))
        {
            mAudioClip = clipDict[bundlePath];
        }
        else
        {
            mAudioClip = LoadClip(bundlePath);
            clipDict.Add(bundlePath, mAudioClip);
        }
        if (mAudioClip != null && bgmSource != null)
        {
            bgmSource.clip = mAudioClip;
            bgmSource.loop = true;
            bgmSource.Play();
        }
    }
    public void StopBgm()
    {
        if (bgmSource != null)
        {
            bgmSource.Stop();
        }
    }
    /// <summary>
    /// 加载Bundle
    /// </summary>
    /// <param name="bundleName"></param>
    public void LoadAudioBundle(string bundleName)
    {
        // Records bundle names so that each bundle is loaded once; repeated calls do nothing until
        // UnloadAudioBundle removes the name.
        if (bundlesList.IndexOf(bundleName) == -1)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Add(bundleName);
        }
    }

    /// <summary>
    /// 卸载指定Bundle
    /// </summary>
    /// <param name="bundleName"></param>
    public void UnloadAudioBundle(string bundleName)
    {
        if (bundlesList.IndexOf(bundleName) != -1)
        {
            APP.ABResources.UnloadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Remove(bundleName);
        }
    }

    /// <summary>
    /// 加载音频
    /// </summary>
    /// <param name="bundlePath"></param>
    /// <returns></returns>
    public AudioClip LoadClip(string bundlePath)
    {
        AudioClip audioClip = GameObjectHelper.GetAudioClipInABPaths(StringHelper.GetSplitAB(bundlePath), StringHelper.StringToSplit(bundlePath));
        // Logs the failure but still returns null, and callers then skip playback.
        if (audioClip == null)
        {
            Debug.LogError("LoadClip " + bundlePath + "  为空");
        }
        return audioClip;
    }

    /// <summary>
    /// 获得一个可以播放的音频播放器
    /// </summary>
    /// <returns></returns>
    AudioSource GetFreeAudioSource()
    {
        if (this.freeSources.Count > 0)
        {
            return this.freeSources.Dequeue();
        }
        return null;
    }

    private void Update()
    {
        FreeBusySources();
    }

    /// <summary>
    /// 更新正在播放的音频列表
    /// </summary>
    private void FreeBusySources()
    {
        for (int i = 0; i < busySources.Count; i++)
        {
            // isPlaying turns false once the one-shot finishes, and from then on the source can be
            // reused.
            if (!busySources[i].isPlaying)
            {
                freeSources.Enqueue(busySources[i]);
                busySources.RemoveAt(i);
            }
        }
    }

    public void SetBgmSwitch(bool isOn)
    {
        bgmSwitch = isOn;
        if (bgmSwitch)
        {
            // Sets volume to exactly 1 or 0, which overwrites any volume set on this source
            // elsewhere.
            bgmSource.volume = 1;
        }
        else
        {
            bgmSource.volume = 0;
        }
    }

    public void SetSoundSwitch(bool isOn)
    {
        soundSwitch = isOn;
        if (soundSwitch)
        {
            for (int i = 0; i < audioSourcesList.Count; i++)
            {
                audioSourcesList[i].volume = 1f;
            }
        }
        else
        {
            for (int i = 0; i < audioSourcesList.Count; i++)
            {
                audioSourcesList[i].volume = 0f;
            }
        }
    }
}
