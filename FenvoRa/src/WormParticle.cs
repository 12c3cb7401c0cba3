/*
 * Moves a UI worm image by a speed it integrates itself each frame, with wind pushing it sideways.
 * Init picks either a falling, spinning, fading burst or a wind-driven drift. StartCrawling runs
 * three hops by flipping a half-circle child, then hides the worm, and LateUpdate destroys it once
 * alpha reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WormParticle : MonoBehaviour
{
	public RectTransform myRectTransform;
	public Image wormImage;

	private Vector2 speed;

	private float rotateSpeed;

	private bool isCrawlMode;

	private bool isOnlyParticle;

	private Coroutine crawling;

	public void Init(Vector3 pos, bool isParticle = true)
	{
		this.isOnlyParticle = isParticle;
		this.isCrawlMode = false;
		base.transform.localPosition = pos;
		if (this.isOnlyParticle)
		{
			this.speed.x = UnityEngine.Random.Range(-150, 150);
			this.speed.y = UnityEngine.Random.Range(60, 150);
			// Range(0, 2) yields 0 or 1, so the spin sign is -1 or +1, at 360 to 1080 degrees per
			// second.
			this.rotateSpeed = (UnityEngine.Random.Range(0, 2) * 2.0f - 1.0f) * UnityEngine.Random.Range(360f, 1080f);
		}
		else
		{
			// The random factor is positive, so the direction follows the wind's sign, and zero
			// wind gives -1.
			this.speed.x = ((Wind.WindPower * UnityEngine.Random.Range(1f, 60f) > 0) ? 1 : -1) * UnityEngine.Random.Range(60, 360);
			this.speed.y = 0f;
			this.rotateSpeed = ((Wind.WindPower < 0) ? -1 : 1) * UnityEngine.Random.Range(1080f, 1800f) * 4;
		}
		if (UnityEngine.Random.value < 0.2f)
		{
			base.transform.localScale = base.transform.localScale * UnityEngine.Random.Range(1.2f, 1.5f);
		}
	}


	private void LateUpdate()
	{
		if (this.isOnlyParticle)
		{
			// Burst mode pulls speed.y down by 300 per second and drops alpha by 1 per second, so
			// a fresh particle fades out in about one second.
			this.speed.y -= 300f * Time.deltaTime;

			///Rotate
			float angle = this.rotateSpeed * Time.deltaTime;

			base.transform.Rotate(Vector3.forward, angle);

			this.wormImage.color = new Color(1f, 1f, 1f, this.wormImage.color.a - Time.deltaTime);
		}

		// Wind acts in every mode, crawling included, pushing against its sign at 30 units per
		// second per unit of power.
		this.speed.x -= Wind.WindPower * Time.deltaTime * 30f;
		this.myRectTransform.position = this.myRectTransform.position + this.speed.y * Vector3.up * Time.deltaTime + Vector3.right * this.speed.x * Time.deltaTime;

		if (this.wormImage.color.a <= 0f)
		{
			Destroy(base.gameObject);
		}
	}

	public void StartCrawling()
	{
		this.isCrawlMode = true;

		this.crawling = base.StartCoroutine(this.CoCrawling());
	}

	private IEnumerator CoCrawling()
	{
		int sign = (UnityEngine.Random.value < 0.5f) ? -1 : 1;

		float nextSpeedX = UnityEngine.Random.Range(10, 30);

		float nextSpeedY = UnityEngine.Random.Range(50, 100);

		this.speed.x = sign * nextSpeedX;

		Transform halfCircleTransform = this.wormImage.transform.GetChild(0).GetChild(0);

		halfCircleTransform.transform.localRotation = Quaternion.Euler(89f, 0f, 0f);

		this.wormImage.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

		nextSpeedX += UnityEngine.Random.Range(0, 15);

		int hop = 0;

		// hop++ < 3 holds for 0, 1 and 2, giving three hops, each with slightly faster x and y
		// speeds.
		while (hop++ < 3)
		{
			this.wormImage.color = new Color(1f, 1f, 1f, 1f);

			yield return halfCircleTransform.DOLocalRotate(new Vector3(-89f, 0f, 0f), 0.5f).WaitForCompletion();

			this.speed.x = sign * nextSpeedX;

			this.speed.y = nextSpeedY;

			yield return halfCircleTransform.DOLocalRotate(new Vector3(89f, 0f, 0f), 0.32f).WaitForCompletion();

			this.speed.x = 0f;

			this.speed.y = 0f;

			nextSpeedX += UnityEngine.Random.Range(5, 10);

			nextSpeedY += UnityEngine.Random.Range(5, 20);
		}

		this.wormImage.color = new Color(1f, 1f, 1f, 0f);

		yield break;
	}

	private void OnValidate()
	{
		if (myRectTransform == null)
		{
			this.myRectTransform = GetComponent<RectTransform>();
		}

		if (wormImage == null)
		{
			wormImage = GetComponent<Image>();
		}
	}

	public GameObject particleObj;
}
