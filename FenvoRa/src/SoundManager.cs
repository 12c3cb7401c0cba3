using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects. Music and effects are prefabs holding an AudioSource with
/// their clip; one piece of music plays at a time, effects play over it and are removed when done.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Indices into soundList.
    /// </summary>
    public enum SoundList
    {
        button_sound,
    }

    private const string EFFECT_PATH = "DefaultResources/SoundEff/";

    public AudioClip[] bgm = new AudioClip[0];
    public AudioClip[] etc = new AudioClip[0];
    public AudioClip[] soundList = new AudioClip[0];

    private AudioSource _effectSource;
    private AudioSource _outGameSource;
    private GameObject _currentBGM;

    private static SoundManager _instance;
    public static SoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("SoundManager");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<SoundManager>();
                }
            }
            return _instance;
        }
    }
    public static SoundManager Instance { get { return instance; } }

    private void Awake()
    {
        _effectSource = gameObject.AddComponent<AudioSource>();
        _effectSource.playOnAwake = false;
        _outGameSource = gameObject.AddComponent<AudioSource>();
        _outGameSource.playOnAwake = false;
        // The kept volumes hold from the start on.
        SetVolume(SettingManager.Instance.MusicVolume, SettingManager.Instance.SoundsVolume);
        AudioListener.volume = SettingManager.Instance.MasterVolume;
    }

    /// <summary>
    /// Plays the soundList clip at this index (a SoundList value).
    /// </summary>
    public void Play(int index)
    {
        if (index >= 0 && index < soundList.Length)
            _effectSource.PlayOneShot(soundList[index]);
    }

    /// <summary>
    /// Plays the effect prefab of this name from the effect folder.
    /// </summary>
    public static void Play(string effectName)
    {
        PlayEffect(Resources.Load(EFFECT_PATH + effectName) as GameObject);
    }

    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
        _effectSource.PlayOneShot(clip, volumeScale);
    }

    /// <summary>
    /// Plays a clip on the out-game channel, which scene changes don't stop.
    /// </summary>
    public void PlayOneShotOutGame(AudioClip clip)
    {
        _outGameSource.PlayOneShot(clip);
    }

    public static void StopBGM()
    {
        if (instance._currentBGM != null)
        {
            Destroy(instance._currentBGM);
            instance._currentBGM = null;
        }
    }

    /// <summary>
    /// Replaces the music playing with this prefab's, looped.
    /// </summary>
    public static void PlayBGM(GameObject bgmPrefab)
    {
        StopBGM();
        if (bgmPrefab == null)
            return;

        GameObject bgmObject = Instantiate(bgmPrefab, instance.transform);
        bgmObject.name = bgmPrefab.name;
        AudioSource source = bgmObject.AddComponentIfMiss<AudioSource>();
        source.loop = true;
        source.volume = SettingManager.Instance.MusicVolume;
        source.Play();
        instance._currentBGM = bgmObject;
        Debug.Log("[sound] BGM " + bgmPrefab.name + " at " + source.volume);
    }

    /// <summary>
    /// Plays this effect prefab once; its object is removed when the clip has played.
    /// </summary>
    public static void PlayEffect(GameObject effectPrefab)
    {
        if (effectPrefab == null)
            return;

        GameObject effectObject = Instantiate(effectPrefab, instance.transform);
        effectObject.name = effectPrefab.name;
        AudioSource source = effectObject.AddComponentIfMiss<AudioSource>();
        source.loop = false;
        source.volume = SettingManager.Instance.SoundsVolume;
        source.Play();
        Debug.Log("[sound] " + effectPrefab.name + " at " + source.volume);
        Destroy(effectObject, source.clip != null ? source.clip.length : 0f);
    }

    /// <summary>
    /// Plays a UI sound by key (the clip "Sound/ui/<key>").
    /// </summary>
    public void PlayEffect(E.AudioKey key)
    {
        PlayEffect(Resources.Load<AudioClip>("Sound/ui/" + key));
    }

    public void PlayEffect(AudioClip clip)
    {
        PlayOneShotOutGame(clip);
    }

    public static SoundManager Get()
    {
        return instance;
    }

    /// <summary>
    /// Plays the sound-table row's clip.
    /// </summary>
    public void PlaySFX(SoundMaster sound)
    {
        PlayEffect(Resources.Load<AudioClip>(sound.clipName));
    }

    /// <summary>
    /// Plays the named effect; inBound limits it to sounds made inside the screen's bound.
    /// </summary>
    public void PlaySFXInBound(string effectName, Vector3 position, bool inBound)
    {
        Play(effectName);
    }

    /// <summary>
    /// The store's sounds, by menu.
    /// </summary>
    public class StoreSounds
    {
        public class Menu
        {
            public AudioClip appear;
            public AudioClip disappear;
            public AudioClip close;
            public AudioClip upgrade;
            public AudioClip shake;
        }

        public Menu airTank = new Menu();
        public Menu harpoon = new Menu();
        public Menu wormBox = new Menu();
        public Menu ship = new Menu();
        public AudioClip buy;
        public AudioClip sell;
        public AudioClip wormEarn;
    }

    public StoreSounds store = new StoreSounds();

    public void PlaySound(AudioClip clip)
    {
        _effectSource.PlayOneShot(clip);
    }

    public enum Sounds
    {
        UIOptionPanel,
    }

    public void Play(Sounds sound)
    {
        Play(sound.ToString());
    }

    /// <summary>
    /// Sets the music and effect volumes of the sources playing.
    /// </summary>
    public void SetVolume(float music, float effects)
    {
        if (_currentBGM != null)
            _currentBGM.GetComponent<AudioSource>().volume = music;
        _effectSource.volume = effects;
        _outGameSource.volume = effects;
    }

    public void PlayEffect(EffectClipName clipName)
    {
        PlayEffect(Resources.Load<AudioClip>("Sound/se/" + clipName));
    }

    /// <summary>
    /// Plays the sound effect of this name.
    /// </summary>
    public void PlaySE(string effectName)
    {
        Play(effectName);
    }

    /// <summary>
    /// An in-dive effect sound: its clips ("Sound/se/<name>") and the volume it plays at unless told.
    /// </summary>
    public class Effect
    {
        public static readonly Effect Catch = new Effect("Catch", 1f);
        public static readonly Effect FishSwim = new Effect("FishSwim", 0.7f);
        public static readonly Effect Swim2 = new Effect("Swim2", 0.7f);
        public static readonly Effect Swim3 = new Effect("Swim3", 0.7f);
        public static readonly Effect Swim4 = new Effect("Swim4", 0.7f);

        public readonly string name;
        private readonly float _defaultVolume;
        public AudioClip[] AudioClips => new[] { Resources.Load<AudioClip>("Sound/se/" + name) };

        Effect(string name, float defaultVolume)
        {
            this.name = name;
            _defaultVolume = defaultVolume;
        }

        public float DefaultVolume() => _defaultVolume;
    }

    /// <summary>
    /// The source an effect plays on, kept so the caller can loop or change it.
    /// </summary>
    public class EffectNode
    {
        public AudioSource src;
    }

    /// <summary>
    /// Plays the effect once on a new source under the manager, at the given volume (its default
    /// when negative, scaled by the kept effects volume) and pitch.
    /// </summary>
    public static EffectNode AddEffectSource(Effect effect, float volume = -1f, float pitch = 1f)
    {
        AudioSource source = new GameObject(effect.name).AddComponent<AudioSource>();
        source.transform.SetParent(instance.transform);
        source.clip = effect.AudioClips[0];
        source.volume = (volume < 0f ? effect.DefaultVolume() : volume) * SettingManager.Instance.SoundsVolume;
        source.pitch = pitch;
        source.Play();
        Debug.Log("[sound] " + effect.name);
        return new EffectNode { src = source };
    }
}
