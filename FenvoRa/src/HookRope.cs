using UnityEngine;

/// <summary>
/// The harpoon's rope: a stretched line sprite whose length starts at defaultRopeLength. While it is
/// pulled in, every step of pulled length plays the set pull sound and a small effect at the harpoon.
/// </summary>
public class HookRope : Rope
{
    public struct SoundParameter
    {
        public string name;
        public float value;

        public SoundParameter(string name, float value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public float defaultRopeLength = 1f;

    public SpriteRenderer mainLineRenderer;

    // Pulled length between two step effects.
    [SerializeField] private float _pullingStep = 1f;

    private Harpoon _pullingHarpoon;
    private float _lastStepLength;

    private E.EffectSoundType _soundType;
    private SoundParameter _soundParameter;

    public void SetRopeSpriteWidth(float width)
    {
        Vector3 scale = mainLineRenderer.transform.localScale;
        scale.y = width;
        mainLineRenderer.transform.localScale = scale;
    }

    public void PullingStepEffect(Harpoon harpoon)
    {
        _pullingHarpoon = harpoon;
        _lastStepLength = GetLineLength();
    }

    public void SetSoundOption(E.EffectSoundType soundType, SoundParameter parameter)
    {
        _soundType = soundType;
        _soundParameter = parameter;
    }

    private void LateUpdate()
    {
        if (_pullingHarpoon == null)
            return;

        float length = GetLineLength();
        // The rope ran out further; steps count from its longest point.
        if (length > _lastStepLength)
        {
            _lastStepLength = length;
            return;
        }

        if (_lastStepLength - length >= _pullingStep)
        {
            _lastStepLength = length;
            SoundManager.Play(_soundType.ToString());
            new EffectManager("RopePullStep")
                .SetPosition(_pullingHarpoon.transform.position)
                .Spawn();
        }
    }

    private float GetLineLength()
    {
        return mainLine != null ? mainLine.localScale.x : _setting.length;
    }
}
