using UnityEngine;
using Xunit;

/// <summary>FightMusicManager's pooled sources, the camera's background music and a member's sounds.</summary>
public class AudioTests
{
    [Fact]
    public void MusicManagerPoolsSourcesAndLoopsBgm()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        FightScene.Build();
        var music = new FightMusicManager();
        // Init(2) is expected to give GameLoader three children: the background source plus two
        // pooled sources named AudioSource1 and AudioSource2.
        music.Init(2);
        Transform loader = GameObject.Find("GameLoader").transform;
        Assert.Equal(3, loader.childCount);
        AudioSource bgm = loader.Find("BgmAudioSource").GetComponent<AudioSource>();
        AudioSource s1 = loader.Find("AudioSource1").GetComponent<AudioSource>();
        AudioSource s2 = loader.Find("AudioSource2").GetComponent<AudioSource>();

        music.LoadAudioBundle("Audio/Fight/hit");
        music.Play("Audio/Fight/hit");
        music.Play("Audio/Fight/hit");
        Assert.True(s1.isPlaying && s2.isPlaying);
        music.Play("Audio/Fight/bgm"); // every source busy: dropped
        Assert.Equal("hit", s1.lastOneShot.name);
        Assert.Equal("hit", s2.lastOneShot.name);
        // By 0.7 s of game time both hit clips have ended, so both pooled sources are free again
        // and the next Play takes the first one.
        Host.Run(0.7f);
        Assert.False(s1.isPlaying || s2.isPlaying);
        music.Play("Audio/Fight/bgm"); // the first freed source again
        Assert.Equal("bgm", s1.lastOneShot.name);

        music.Play("Audio/Fight/none");
        music.Play("Audio/Fight/none");
        // Two plays of a clip that does not exist must log the LoadClip error only once.
        Assert.Single(log, l => l.StartsWith("Error") && l.Contains("LoadClip Audio/Fight/none"));

        music.PlayBgm("Audio/Fight/bgm");
        Host.Run(4f);
        Assert.Equal("bgm", bgm.clip.name);
        Assert.True(bgm.loop && bgm.isPlaying);
        music.SetBgmSwitch(false);
        // Switching music off mutes the background source through its volume but leaves it
        // playing, so switching back on is heard at once.
        Assert.Equal(0f, bgm.volume);
        Assert.True(bgm.isPlaying);
        music.SetBgmSwitch(true);
        Assert.Equal(1f, bgm.volume);
        music.StopBgm();
        Assert.False(bgm.isPlaying);

        music.SetSoundSwitch(false);
        // The sound switch zeroes every pooled volume and makes Play start nothing; switched on
        // again, both volumes return to 1.
        Assert.Equal(0f, s1.volume + s2.volume);
        music.Play("Audio/Fight/hit");
        Assert.False(s1.isPlaying || s2.isPlaying);
        music.SetSoundSwitch(true);
        Assert.Equal(2f, s1.volume + s2.volume);

        music.UnloadAudioBundle("Audio/Fight/hit");
        // Unloading by clip path drops the bundle audio_fight.ab, and a later LoadAudioBundle with
        // the same path brings it back.
        Assert.Null(APP.ABResources.GetBundle("audio_fight.ab"));
        music.LoadAudioBundle("Audio/Fight/hit");
        Assert.NotNull(APP.ABResources.GetBundle("audio_fight.ab"));
    }

    [Fact]
    public void BackgroundMusicAndMemberSoundsFromResources()
    {
        TestWorld.Begin();
        FightManager fight = FightScene.Build();
        AudioSource bg = Camera.main.GetComponent<AudioSource>();
        fight.PlayBackgroundMusic("bgm_hall", true);
        Assert.Equal("bgm_hall", bg.clip.name);
        Assert.True(bg.loop && bg.isPlaying);
        // An unknown clip name clears the clip and stops the source instead of leaving the earlier
        // music running.
        fight.PlayBackgroundMusic("none", false);
        Assert.Null(bg.clip);
        Assert.False(bg.isPlaying);

        FightMember hero = fight.CreateFightMember(1, "Fight/Hero", 0f, 0f, 0f, 0f, 0f, 0f);
        AudioSource voice = hero.GetGameObject().GetComponent<AudioSource>();
        hero.TouchBegin(0f, 1f);
        Assert.Equal("hero_walk", voice.clip.name);
        Assert.True(voice.loop && voice.isPlaying);
        hero.TouchEnd();
        Assert.Null(voice.clip);
        Assert.False(voice.isPlaying);

        // a one-shot is not cut by the walk loop, and is cleared once its length has passed, counted
        // from the latest PlayAudio
        hero.PlayAudio("bgm_hall", false);
        hero.TouchBegin(0f, 1f);
        Assert.Equal("bgm_hall", voice.clip.name);
        Host.Run(1f);
        hero.PlayAudio("bgm_hall", false);
        // Worked timing: the one-shot starts at 0 s and is replayed at 1 s. At 2.9 s it is still
        // set and at 3.1 s it is cleared, so its end counts from 1 s, and the test relies on the
        // clip lasting between 1.9 and 2.1 s.
        Host.Run(1.9f);
        Assert.Equal("bgm_hall", voice.clip?.name);
        Host.Run(0.2f);
        Assert.Null(voice.clip);
        Assert.False(voice.isPlaying);
        // Once the one-shot is cleared, a new touch restores the walk loop.
        hero.TouchBegin(0f, 1f);
        Assert.Equal("hero_walk", voice.clip.name);
    }
}
