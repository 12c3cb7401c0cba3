/*
 * Gives each splash particle a random uniform scale of 0.5 to 1.2 and a white, half-transparent
 * color when enabled, then checks it each frame against the removal line that all instances share.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class WaterSplashParticle : MonoBehaviour
{
	public SpriteRenderer spriteRenderer;
	public static float removeLine = 999f;
	public Rigidbody2D myRigidbody;
	private float size;

	private void OnEnable()
	{
		this.size = UnityEngine.Random.Range(0.5f, 1.2f);
		base.transform.localScale = new Vector3(this.size, this.size, 1f);

		this.spriteRenderer.color = new Color(1f, 1f, 1f, 0f);
		Color colorSafed = this.spriteRenderer.color;
		colorSafed.a = 0.5f;
		colorSafed.r = 1f;
		colorSafed.g = 1f;
		colorSafed.b = 1f;
		this.spriteRenderer.color = colorSafed;
	}

	private void Update()
	{
		if (base.transform.position.y < WaterSplashParticle.removeLine)
		{
			// Below the line it destroys itself only while some object tagged Particle exists.
			if(GameObject.FindGameObjectsWithTag("Particle").Length != 0)
			Destroy(gameObject);
			MyUtill.Log("파티클로 인한 민트 에러 검출됨");
		}
	}

	private void OnValidate()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
}
