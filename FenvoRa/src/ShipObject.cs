using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boat visual; Init ignores shipId and only starts the flag animation.
/// </summary>
public class ShipObject : MonoBehaviour
{
	public Transform myTransfom;
	public Animator shipAnimator;
	public SpriteRenderer shipSpriteRenderer;
	public SpriteRenderer shipFlagSpriteRenderer;
	public SpriteRenderer watersplashSpriteRenderer;
	public Transform shipTransform;
	public Transform shipFlagTransform;
	public Transform landingPivot;

	public void Init(int shipId = -1)
	{
		/// 선박 플래그 애니메이션
		StartCoroutine(CoShipFlagAnimation(ResourceManager.GetCostumeLarge("Stage", "i_boat_flag.PNG"), ResourceManager.GetCostumeLarge("Stage", "i_boat_flag2.PNG")));
	}

	private IEnumerator CoShipFlagAnimation(Sprite sprite1, Sprite sprite2)
	{
		// Swaps the flag sprite every 0.5 s in an endless loop; the tween targets this
		// object and is killed in OnDestroy.
		DOTween.Sequence().AppendInterval(0.5f).AppendCallback(delegate
		{
			shipFlagSpriteRenderer.sprite = sprite2;
		})
		.AppendInterval(0.5f)
		.AppendCallback(delegate
		{
			shipFlagSpriteRenderer.sprite = sprite1;
		})
		.SetLoops(-1)
		.SetTarget(this)
		.Play();
		yield break;
	}

	private void OnValidate()
	{
		this.myTransfom = base.transform;
	}

	private void OnDestroy()
	{
		DOTween.Kill(this);
	}

	[Header("Engine")]
	public E.EngineState engineState;
	public int fuelCount = 1;
	public GameObject effectParticle;
	public GameObject ignitionObj;
	public TalkBox notificationTalkbox;

	/// <summary>
	/// The ship's notice over it: 0 the engine is frozen, 1 it is out of fuel.
	/// </summary>
	public void Notification(int notificationType)
	{
		notificationTalkbox.text.text = notificationType == 0 ? "The engine is frozen." : "Out of fuel.";
		notificationTalkbox.Show();
	}
}
