using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns effects by name from the pool. An instance made with a name is a one-shot spawner
/// (SetPosition then Spawn); Instance plays and stops looping effects kept by group and index.
/// </summary>
public class EffectManager
{
    private static EffectManager _instance;
    public static EffectManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new EffectManager(null);
            return _instance;
        }
    }

    // Effects that do not say how long they last go back to the pool after this time.
    private const float DEFAULT_LIFETIME = 2f;

    private readonly string _name;
    private Vector3 _position;
    private readonly Dictionary<string, GameObject> _playing = new Dictionary<string, GameObject>();

    public EffectManager(string name)
    {
        _name = name;
    }

    public EffectManager SetPosition(Vector3 position)
    {
        _position = position;
        return this;
    }

    public GameObject Spawn()
    {
        GameObject effect = ResourceManager.CreatePoolObject(_name);
        if (effect == null)
            return null;

        effect.transform.position = _position;

        float lifetime = DEFAULT_LIFETIME;
        ParticleSystem particle = effect.GetComponentInChildren<ParticleSystem>();
        if (particle != null)
        {
            particle.Play();
            lifetime = particle.main.duration;
        }

        HandyRoutine.SetTimeout(lifetime, () =>
        {
            if (effect != null)
                ResourceManager.instance.Restore(effect);
        });
        return effect;
    }

    /// <summary>
    /// Starts the effect for this group and index, restarting it when it is already playing.
    /// </summary>
    public void Play(string name, int index, string group)
    {
        string key = GetKey(name, index, group);
        if (_playing.TryGetValue(key, out GameObject effect) && effect != null)
        {
            effect.SetActive(false);
            effect.SetActive(true);
            return;
        }

        effect = ResourceManager.CreatePoolObject(name);
        if (effect != null)
            _playing[key] = effect;
    }

    public void Stop(string name, int index, string group)
    {
        string key = GetKey(name, index, group);
        if (_playing.TryGetValue(key, out GameObject effect) == false)
            return;

        _playing.Remove(key);
        if (effect != null)
            ResourceManager.instance.Restore(effect);
    }

    private static string GetKey(string name, int index, string group)
    {
        return group + "/" + name + "/" + index;
    }

    /// <summary>
    /// Spawns the effect of this name at the position, at depth z.
    /// </summary>
    public static GameObject Play(string name, Vector3 position, float z, Color color, string sortingLayer)
    {
        return new EffectManager(name).SetPosition(new Vector3(position.x, position.y, z)).Spawn();
    }

    /// <summary>
    /// The ship's splash at its water line, following the ship.
    /// </summary>
    public Transform ShowShipSplash(Transform ship, Vector3 offset)
    {
        GameObject splash = new EffectManager("ShipSplash").SetPosition(ship.position + offset).Spawn();
        Transform splashTransform = splash != null ? splash.transform : new GameObject("ShipSplash").transform;
        splashTransform.SetParent(ship, true);
        return splashTransform;
    }

    public void ShowFishSplash(Vector3 position, bool isBig)
    {
        new EffectManager(isBig ? "FishSplashBig" : "FishSplash").SetPosition(position).Spawn();
    }

    public void ShowSmallSplash(Vector3 position)
    {
        new EffectManager("SmallSplash").SetPosition(position).Spawn();
    }

    /// <summary>
    /// A bubble rising from pos along dir, under parent when given.
    /// </summary>
    public void SpawnBubbleParticle(Vector3 pos, Vector3 dir, Transform parent = null)
    {
        GameObject bubble = new EffectManager("BubbleParticle").SetPosition(pos).Spawn();
        if (bubble == null)
            return;
        if (parent != null)
            bubble.transform.SetParent(parent, true);
        bubble.transform.up = dir;
    }

    /// <summary>
    /// The rocket's burst at pos, with the harpoons it throws out, each flying on along its own facing.
    /// </summary>
    public void SpawnRectExplosionParticle(Vector3 pos, List<Harpoon> harpoons)
    {
        new EffectManager("RectExplosion").SetPosition(pos).Spawn();
        foreach (Harpoon harpoon in harpoons)
        {
            harpoon.transform.position = pos;
            harpoon.gameObject.SetActive(true);
            harpoon.SetVelocity(harpoon.GetRopeVelocity());
        }
    }
}
