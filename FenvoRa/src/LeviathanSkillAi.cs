using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Picks weighted skills on a timer. The setters return this so they can be chained.
/// </summary>
public class LeviathanSkillAi : MonoBehaviour
{
    private Action<int> _onSkillTriggered;
    private float _period;
    private List<int> _currSkillWeights;
    /// <summary>
    /// Stays at 5 unless SetWeightDiffPerSkill changes it.
    /// </summary>
    private int _weightDiffPerSkill = 5;
    private bool _skillTimeElapsing;
    private float _timeSinceLastSkillUse;
    
    private bool _nonStopMode;

    /// <summary>
    /// 스킬 발동 주기를 바꾸기
    /// </summary>
    public LeviathanSkillAi SetPeriod(float periodInSec)
    {
        _period = periodInSec;
        return this;
    }
    
    /// <summary>
    /// 스킬 발동 주기를 더해서 바꾸기
    /// </summary>
    public LeviathanSkillAi AddPeriod(float periodDiff)
    {
        _period += periodDiff;
        return this;
    }
    
    public LeviathanSkillAi SetSkillWeights(List<int> skillWeights)
    {
        _currSkillWeights = new List<int>(skillWeights);
        return this;
    }
    
    public LeviathanSkillAi SetWeightDiffPerSkill(int diff)
    {
        _weightDiffPerSkill = diff;
        return this;
    }
    
    public LeviathanSkillAi SetSkillAction(Action<int> onSkillTriggered)
    {
        _onSkillTriggered = onSkillTriggered;
        return this;
    }

    /// <summary>
    /// In non-stop mode the skill time keeps running after a skill; otherwise it waits for a resume.
    /// </summary>
    public void SetToNonStopMode()
    {
        _nonStopMode = true;
    }
    
    /// <summary>
    /// The used skill gets less likely by the weight diff, the others more likely.
    /// </summary>
    public void TriggerSkill(int skillIndex)
    {
        _timeSinceLastSkillUse = 0f;
        for (int i = 0; i < _currSkillWeights.Count; i++)
        {
            _currSkillWeights[i] = i == skillIndex
                ? Mathf.Max(1, _currSkillWeights[i] - _weightDiffPerSkill)
                : _currSkillWeights[i] + _weightDiffPerSkill;
        }
        PatternCount++;
        if (!_nonStopMode)
            StopSkillTime();
        Debug.Log("leviathan skill: " + skillIndex);
        _onSkillTriggered?.Invoke(skillIndex);
    }

    public void ResumeSkillTime()
    {
        _skillTimeElapsing = true;
    }
    
    public void StopSkillTime()
    {
        _skillTimeElapsing = false;
    }

    #region Private Method

    private void Update()
    {
        // Update does nothing until a non-empty weight list is set, so a null or empty list never
        // reaches selection.
        if (_currSkillWeights == null || _currSkillWeights.Count == 0)
            return;
        if (!_skillTimeElapsing)
            return;

        _timeSinceLastSkillUse += Time.deltaTime;
        if (_timeSinceLastSkillUse >= _period)
        {
            int skillIndex = _nextSkillIndex >= 0 ? _nextSkillIndex : SelectWeightedIndex(_currSkillWeights);
            _nextSkillIndex = -1;
            TriggerSkill(skillIndex);
        }
    }

    /// <summary>
    /// Static, so the result depends only on the weights passed in.
    /// </summary>
    private static int SelectWeightedIndex(List<int> weights)
    {
        int total = 0;
        foreach (int weight in weights)
            total += weight;
        int pick = Random.Range(0, total);
        for (int i = 0; i < weights.Count; i++)
        {
            pick -= weights[i];
            if (pick < 0)
                return i;
        }
        return weights.Count - 1;
    }

    #endregion

    /// <summary>
    /// A skill every 5 seconds at first, out of three equally likely ones.
    /// </summary>
    private const float DEFAULT_PERIOD = 5f;
    private static readonly List<int> DEFAULT_SKILL_WEIGHTS = new List<int> { 10, 10, 10 };

    private int _nextSkillIndex = -1;

    /// <summary>
    /// How many skills the boss has used, or the pattern it was set to start at.
    /// </summary>
    public int PatternCount { get; private set; }

    public void SetOwner(Leviathan owner)
    {
        SetPeriod(DEFAULT_PERIOD).SetSkillWeights(DEFAULT_SKILL_WEIGHTS).SetSkillAction(owner.UseSkill);
    }

    public void StartAi()
    {
        _timeSinceLastSkillUse = 0f;
        ResumeSkillTime();
    }

    public void StopAll()
    {
        StopSkillTime();
        _timeSinceLastSkillUse = 0f;
    }

    /// <summary>
    /// The skills come faster: a rate of 0.3 more cuts the period by 30%.
    /// </summary>
    public void IncreaseSkillRate(float amount)
    {
        _period *= 1f - amount;
    }

    /// <summary>
    /// Resumes with the given skill as the next one.
    /// </summary>
    public void StartFromIndex(int skillIndex)
    {
        _nextSkillIndex = skillIndex % _currSkillWeights.Count;
        StartAi();
    }

    public void PatternStartAt(int patternCount)
    {
        PatternCount = patternCount;
        StartAi();
    }
}
