/*
 * Draws the level number, an "exp/max" label and a fill bar whose width is 250 × exp / maxExp, so
 * 30/120 gives 62.5. SetGauge stores the level and EXP values that PlayGaugeUpAnimation uses as
 * its starting point. The animation tweens an integer EXP value and redraws through SetGauge on
 * every step. When it starts, it writes the target into the saved aquarium data.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumManagePopupExpGauge : MonoBehaviour
{
	[SerializeField]
	private GameObject _defaultGroup;

	[SerializeField]
	private GameObject _maxGroup;

	[SerializeField]
	private Text _expText;

	[SerializeField]
	private Text _levelText;

	[SerializeField]
	private RectTransform _fillRectTransform;

	[SerializeField]
	private ParticleSystem _fillParticle;

	private const float MAX_FILL_X_SIZE = 250f;

	private int _currLevel;

	private int _currExp;

	private int _currMaxExp;

	private Tween _gaugeTween;

	public void SetGauge(int level, int exp, int maxExp)
	{
		_currLevel = level;
		_currExp = exp;
		_currMaxExp = maxExp;
		_levelText.text = level.ToString();
		_expText.text = string.Format("{0}/{1}", exp, maxExp);
		SetFill((float)exp / maxExp);
	}

	/// <summary>
	/// Fixed display for the top level of the level table, its last level's EXP full.
	/// </summary>
	internal void SetToMax()
	{
		_currLevel = AquariumRawData.LevelRawDatas.Last().level;
		_currExp = AquariumRawData.LevelRawDatas.Last().require_exp;
		_currMaxExp = _currExp;
		_levelText.text = _currLevel.ToString();
		_expText.text = string.Format("{0}/{1}", _currExp, _currMaxExp);
		SetFill(1f);
	}

	public YieldInstruction PlayGaugeUpAnimation(int toExp, float animTime, bool segementedMode)
	{
		int expTweenValue = _currExp;
		return DOTween.To(() => expTweenValue, delegate(int x)
		{
			expTweenValue = x;
			SetGauge(_currLevel, x, _currMaxExp);
		}, toExp, segementedMode ? ((float)(0.25 * (animTime / toExp))) : animTime).OnStart(delegate
		{
			_fillParticle.Play();
			DataManager.DataContainer.aquariumData.tankExp = toExp;
		}).OnComplete(delegate
		{
			_fillParticle.Stop();
		}).WaitForCompletion();
	}

	private void SetFill(float fillAmount, bool lerp = false)
	{
		// Kills any running size tween so it cannot overwrite the width set below.
		if (_gaugeTween != null)
		{
			_gaugeTween.Kill(false);
		}
		if (lerp)
		{
			_gaugeTween = _fillRectTransform.DOSizeDelta(new Vector2(250f * fillAmount, 13f), 0.5f);
		}
		else
		{
			Vector2 sizeDelta = _fillRectTransform.sizeDelta;
			sizeDelta.x = 250f * fillAmount;
			_fillRectTransform.sizeDelta = sizeDelta;
		}
		_defaultGroup.SetActive(true);
		_maxGroup.SetActive(false);
	}
}
