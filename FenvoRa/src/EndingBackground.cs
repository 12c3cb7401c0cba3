/*
 * Wraps an EndingWave and a set of sprites: enabling starts the wave, disabling stops it, and the
 * setters forward speed, period and x position to the wave and alpha to every sprite.
 */
using UnityEngine;
using UnityEngine.Assertions;


/// <summary> 엔딩씬에 등장하는 캐릭터 프로필 배경 </summary>
public class EndingBackground : MonoBehaviour
{
	[SerializeField]
	private EndingWave _wave;

	[SerializeField]
	private SpriteRenderer[] _allSprites;


	private void OnEnable()
	{
		_wave.StartMove();
	}

	private void OnDisable()
	{
		_wave.StopMove();
	}

	public void SetSpeed(float value)
	{
		_wave.Speed = value;
	}

	public Vector3 GetWavePos()
	{
		return _wave.transform.position;
	}

	public void SetWaveXPos(Vector3 position)
	{
		// Copies only x into local position and keeps local y, while z becomes 0; GetWavePos reads
		// world position, not local.
		_wave.transform.localPosition = new Vector3(position.x, _wave.transform.localPosition.y);
	}

	/// <summary> 알파값 설정 </summary>
	public void SetAlpha(float value)
	{
		Assert.IsTrue(0 <= value && value <= 1);
		foreach (var sprite in _allSprites)
		{
			var color = sprite.color;
			color.a = value;
			sprite.color = color;
		}
	}

	/// <summary> 파르르한 period 설정 </summary>
	public void SetWavePeriod(float value)
	{
		_wave.WavePeriod = value;
	}

	public void SetActive(bool value)
	{
		gameObject.SetActive(value);
	}

	public void ChangeBackgroundColor(Color color)
	{
		SetAlpha(color.a);
	}
}
