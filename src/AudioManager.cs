/*
 * Plays background music and sound effects through a lazily created singleton. Instance builds the
 * GameObject and calls Init, which puts the music source on a "BackgroundMusic" child, uses the
 * root's required AudioSource for shared effects and restores mute and volume from the audio
 * config file. Clips are loaded from ResourcesManager by enum name and cached in separate music
 * and sound dictionaries. PlayTempSound keeps one child source per effect type under
 * "AudioParent", and ClearAllTempAudio destroys those children and drops their cached clips. Mute
 * and volume changes are written back through SaveSet.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text;
using System.IO;

/// <summary>
/// 控制背景音乐与音效的播放
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;

    /// <summary>
    /// Shared effect source, the AudioSource that RequireComponent places on the root; its volume
    /// and mute are the defaults copied into temporary sources.
    /// </summary>
    private AudioSource _soundSource = null;

    private AudioSource _musicSource = null;

    /// <summary>
    /// Parent of the temporary sources; each child is named after its AudioSoundType so Find can
    /// locate it again.
    /// </summary>
    private Transform tempAudioParent;

    /// <summary>
    /// Effect clip cache; an entry here is also what lets PlayTempSound reuse an existing child
    /// source.
    /// </summary>
    private Dictionary<AudioSoundType, AudioClip> sound_clipDict =
        new Dictionary<AudioSoundType, AudioClip>();

    private Dictionary<AudioSoundType, AudioClip> music_clipDict =
        new Dictionary<AudioSoundType, AudioClip>();

    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject();
                _instance = go.AddComponent<AudioManager>();
                go.name = _instance.GetType().ToString();
                // Init runs only after _instance is assigned, because it reads _instance to reach
                // the root AudioSource.
                _instance.Init();
            }
            return _instance;
        }
    }

    public AudioSource MusicSource
    {
        get { return _musicSource; }
    }

    #region 属性

    //保存设置
    private void SaveSet()
    {
        // Writes every value as a string, e.g. {"mute":"False","muisc":"0.6","sound":"1"}; only
        // the music source's mute is stored, and ExpireSet reads the same keys back.
        StringBuilder strBuilder = new StringBuilder("{");
        strBuilder.Append("\"mute\":\"" + _musicSource.mute.ToString());
        strBuilder.Append("\",\"muisc\":\"" + _musicSource.volume);
        strBuilder.Append("\",\"sound\":\"" + _soundSource.volume + "\"}");
        MiscUtils.CreateTextFile(UtilPath.audioConfigPath, strBuilder.ToString());
    }

    //过期设置处理
    private void ExpireSet()
    {
        if (File.Exists(UtilPath.audioConfigPath))
        {
            // A missing key or malformed value makes bool.Parse or float.Parse throw, so the file
            // must keep the shape SaveSet writes.
            JsonData ret = JsonMapper.ToObject(File.ReadAllText(UtilPath.audioConfigPath));
            if (ret != null)
            {
                // The single "mute" value is applied to both sources.
                _soundSource.mute = bool.Parse(ret.TryGetString("mute"));
                _musicSource.mute = bool.Parse(ret.TryGetString("mute"));
                _musicSource.volume = float.Parse(ret.TryGetString("muisc"));
                _soundSource.volume = float.Parse(ret.TryGetString("sound"));
            }
        }
    }

    /// <summary>
    /// 音乐音量
    /// </summary>
    public float MusicValue
    {
        get { return _instance._musicSource.volume; }
        // The value is scaled by 0.6, so setting 1 gives a volume, and a later read, of 0.6.
        set { _instance._musicSource.volume = value * 0.6f; }
    }

    /// <summary>
    /// 音效音量
    /// </summary>
    public float SoundValue
    {
        get { return _instance._soundSource.volume; }
        set
        {
            // Setting the effect volume also sets music to 0.6 times that value before saving.
            MusicValue = value;
            _instance._soundSource.volume = value;
            SaveSet();
        }
    }

    /// <summary>
    /// 是否静音
    /// </summary>
    public bool MusicMute
    {
        get { return _musicSource.mute; }
    }

    #endregion

    /// <summary>
    /// Clears the static reference so the next Instance access builds a fresh manager.
    /// </summary>
    public void OnDestory()
    {
        _instance = null;
    }

    //初始化
    private void Init()
    {
        // Creates two children under the manager: one holding the music AudioSource, one parenting
        // the temporary effect sources.
        GameObject backgroundMusicObj = new GameObject(@"BackgroundMusic");
        backgroundMusicObj.transform.SetParent(this.transform);

        tempAudioParent = new GameObject(@"AudioParent").transform;
        tempAudioParent.SetParent(this.transform);

        _musicSource = backgroundMusicObj.AddComponent<AudioSource>();
        //关闭唤醒自动播放
        _musicSource.playOnAwake = false;

        _soundSource = _instance.GetComponent<AudioSource>();
        //关闭唤醒自动播放
        _soundSource.playOnAwake = false;

        // Runs last because it writes to both sources set up above.
        ExpireSet();
    }

    private AudioSource CreateSoundSource(AudioSoundType soundType)
    {
        // The child is named after the enum, which is how PlayTempSound, StopSound(type) and
        // ClearAllTempAudio find it.
        GameObject soundObj = new GameObject(soundType.ToString());
        soundObj.transform.SetParent(tempAudioParent);
        AudioSource aSource = soundObj.AddComponent<AudioSource>();
        aSource.playOnAwake = false;
        return aSource;
    }

    /// <summary>
    /// 音效是否正在播放
    /// </summary>
    public bool IsSoundPlaying
    {
        get { return _soundSource.isPlaying; }
    }

    /// <summary>
    /// 播放临时音效
    /// </summary>
    public AudioSource PlayTempSound(
        AudioSoundType soundType,
        float volume = 0f,
        bool isLoop = false,
        bool pause = false
    )
    {
        AudioSource aSource = null;
        // Reuse needs both a cached clip and a surviving child of that name; otherwise a new child
        // is made, and GetAudioSoundByType below caches the clip so the next call reuses it.
        if (sound_clipDict.ContainsKey(soundType) && tempAudioParent.Find(soundType.ToString()) != null)
        {
            aSource = tempAudioParent.Find(soundType.ToString()).GetComponent<AudioSource>();
        }
        else
        {
            aSource = CreateSoundSource(soundType);
        }

        aSource.clip = GetAudioSoundByType(soundType);
        aSource.loop = isLoop;
        // Zero means use the shared effect volume: with it at 0.8, PlayTempSound(t) plays at 0.8
        // and PlayTempSound(t, 0.5f) at 0.5.
        aSource.volume = volume == 0f ? _soundSource.volume : volume;
        aSource.mute = _soundSource.mute;
        // Looping effects use Play on the assigned clip so StopSound(type) can end them; one-shots
        // use PlayOneShot, so repeated calls overlap instead of restarting.
        if (isLoop)
        {
            aSource.Play();
        }
        else
        {
            aSource.PlayOneShot(GetAudioSoundByType(soundType));
        }

        return aSource;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="soundType">音效类型</param>
    public AudioSource PlaySound(AudioSoundType soundType, bool isLoop = false)
    {
        // One-shot on the shared source, so overlapping effects are paused or stopped together by
        // the shared-source methods.
        _soundSource.PlayOneShot(GetAudioSoundByType(soundType));
        return _soundSource;
    }

    /// <summary>
    /// 静音音效
    /// </summary>
    public void MuteSource(bool isOn)
    {
        _soundSource.mute = isOn;
    }

    /// <summary>
    /// 停止当前的音效
    /// </summary>
    public void StopSound()
    {
        _soundSource.Stop();
    }

    /// <summary>
    /// 停止临时音效
    /// </summary>
    public void StopSound(AudioSoundType soundType)
    {
        Transform target = tempAudioParent.Find(soundType.ToString());
        if (target)
        {
            target.GetComponent<AudioSource>().Stop();
        }
        else
        {
            Debug.Log("没有找到该音效");
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusic(AudioSoundType musicType)
    {
        //判断音乐是否相同
        if (_musicSource.clip != null && _musicSource.clip.name == musicType.ToString())
        {
            // The same-named clip keeps playing from its current position instead of restarting.
            return;
        }

        _musicSource.clip = GetAudioByType(musicType);
        // Each new track resets volume to 0.6, replacing any restored or MusicValue volume.
        _musicSource.volume = 0.6f;
        _musicSource.loop = true;
        _musicSource.Play();
    }

    /// <summary>
    /// 停止游戏背景音乐的播放
    /// </summary>
    public void StopMusic()
    {
        _musicSource.Stop();
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void PauseMusic()
    {
        _musicSource.Pause();
    }

    /// <summary>
    /// 恢复播放
    /// </summary>
    public void ResumeMusic()
    {
        _musicSource.UnPause();
    }

    /// <summary>
    /// 暂停所有窗口声音
    /// </summary>
    public void PauseAllSound()
    {
        // Only the music and shared effect sources are affected; temporary children keep playing.
        _musicSource.Pause();
        _soundSource.Pause();
    }

    /// <summary>
    /// 恢复所有暂停窗口声音
    /// </summary>
    public void ResumeAllSound()
    {
        _musicSource.UnPause();
        _soundSource.UnPause();
    }

    /// <summary>
    /// 停止所有声音
    /// </summary>
    public void StopAllSound()
    {
        _musicSource.Stop();
        _soundSource.Stop();
    }

    /// <summary>
    /// 静音游戏中所有声音
    /// </summary>
    public void MuteAllSound(bool isMute)
    {
        // Temporary sources already playing keep their mute; later PlayTempSound calls copy this
        // one.
        _musicSource.mute = isMute;
        _soundSource.mute = isMute;
        SaveSet();
    }

    /// <summary>
    /// 清除所有临时音频
    /// </summary>
    public void ClearAllTempAudio()
    {
        // Destroys the first child named after each cached type, then removes those types from the
        // cache in a second loop because a Dictionary cannot change while its keys are enumerated;
        // cached types without a child stay cached.
        List<AudioSoundType> types = new List<AudioSoundType>();
        foreach (AudioSoundType key in sound_clipDict.Keys)
        {
            foreach (Transform target in tempAudioParent)
            {
                if (target.name == key.ToString())
                {
                    types.Add(key);
                    GameObject.Destroy(target.gameObject);
                    break;
                }
            }
        }
        foreach (AudioSoundType type in types)
        {
            sound_clipDict.Remove(type);
        }
    }

    //通过音效类型获得音效
    private AudioClip GetAudioByType(AudioSoundType musicType)
    {
        // Loads on first request and caches whatever ResourcesManager returns, so later calls skip
        // the load.
        AudioClip clip = null;
        if (music_clipDict.ContainsKey(musicType))
        {
            clip = music_clipDict[musicType];
        }
        else
        {
            clip = ResourcesManager.Instance.GetAudio(musicType.ToString());
            music_clipDict.Add(musicType, clip);
        }
        return clip;
    }

    //通过音效类型获得音效
    private AudioClip GetAudioSoundByType(AudioSoundType soundType)
    {
        // Kept apart from the music cache so clearing temporary audio never drops a music clip.
        AudioClip clip = null;
        if (sound_clipDict.ContainsKey(soundType))
        {
            clip = sound_clipDict[soundType];
        }
        else
        {
            clip = ResourcesManager.Instance.GetAudio(soundType.ToString());
            sound_clipDict.Add(soundType, clip);
        }
        return clip;
    }
}
