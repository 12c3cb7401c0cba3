/*
 * Fires with a spreading aim: each shot widens an accuracy range by 0.1 up to 2.5, Update narrows
 * it back toward 1 at one unit per second, and GetRealTargetDir turns the aimed direction by a
 * random angle within ±3 degrees times that range.
 */
using UnityEngine;

public class GatlingHarpoonGun : HarpoonGun
{
	[SerializeField]
	private ParticleSystem _bulletParticle;

	[SerializeField]
	private Sprite _idleSprite;

	[SerializeField]
	private Sprite _emptySprite;

	private const float DEFAULT_HALF_ANGLE = 3f;

	private const float MIN_ACCURACY_RANGE = 1f;

	private const float MAX_ACCURACY_RANGE = 2.5f;

	private const float ACCURACY_DIFF_ON_FIRE = 0.1f;

	private const float ACCURACY_RANGE_DIFF_PER_SEC = 1f;

	private Vector3 _particleDiff = Vector3.zero;

	private float _currentRange = 1f;

	public override void SetVisible(bool show)
	{
		bodySpriteRenderer.enabled = show;
	}

	/// <summary>
	/// Each shot spreads the aim and throws a bullet casing.
	/// </summary>
	public override void OnFire()
	{
		_currentRange = Mathf.Min(MAX_ACCURACY_RANGE, _currentRange + ACCURACY_DIFF_ON_FIRE);
		_bulletParticle.transform.localPosition = _particleDiff;
		_bulletParticle.Play();
	}

	private void Start()
	{
		_currentRange = MIN_ACCURACY_RANGE;
		bodySpriteRenderer.sprite = _idleSprite;
	}

	private void Update()
	{
		// Ten shots fired close together raise the range from 1 to 2, and it then takes about one
		// second to settle back to 1.
		_currentRange = Mathf.MoveTowards(_currentRange, MIN_ACCURACY_RANGE, ACCURACY_RANGE_DIFF_PER_SEC * Time.deltaTime);
	}

	protected override float GetLightOnTime()
	{
		return 0.05f;
	}

	public override float GetCurrentAccuracyRange()
	{
		return _currentRange;
	}

	/// <summary>
	/// Turns the aim by a random angle within the cone, which widens with the range.
	/// </summary>
	public override Vector2 GetRealTargetDir(Vector2 aimedDir)
	{
		// Example: after five quick shots the range is 1.5, so shots fall within ±4.5 degrees; at
		// the 2.5 cap, within ±7.5 degrees.
		float halfAngle = DEFAULT_HALF_ANGLE * _currentRange;
		return Quaternion.Euler(0f, 0f, Random.Range(-halfAngle, halfAngle)) * aimedDir;
	}
}
