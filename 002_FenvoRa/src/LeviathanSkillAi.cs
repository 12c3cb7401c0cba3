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
        return this;
    }
    
    /// <summary>
    /// 스킬 발동 주기를 더해서 바꾸기
    /// </summary>
    public LeviathanSkillAi AddPeriod(float periodDiff)
    {
        return null;
    }
    
    public LeviathanSkillAi SetSkillWeights(List<int> skillWeights)
    {
        return this;
    }
    
    public LeviathanSkillAi SetWeightDiffPerSkill(int diff)
    {
        return this;
    }
    
    public LeviathanSkillAi SetSkillAction(Action<int> onSkillTriggered)
    {
        return this;
    }

    public void SetToNonStopMode()
    {
       
    }
    
    public void TriggerSkill(int skillIndex)
    {
    }

    public void ResumeSkillTime()
    {
    }
    
    public void StopSkillTime()
    {
    }

    #region Private Method

    private void Update()
    {
        // Update does nothing until a non-empty weight list is set, so a null or empty list never
        // reaches selection.
        if (_currSkillWeights == null || _currSkillWeights.Count == 0)
            return;
    }

    /// <summary>
    /// Static, so the result depends only on the weights passed in.
    /// </summary>
    private static int SelectWeightedIndex(List<int> weights)
    {
        return default;
    }

    #endregion
}
