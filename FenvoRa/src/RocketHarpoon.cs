using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using static E;
using UnityEngine;

public class RocketHarpoonGun : HarpoonGun
{
	public const int ID = 11;

	[SerializeField]
	private Sprite _idleSprite;

	[SerializeField]
	private Sprite _emptySprite;

	[SerializeField]
	private Sprite _mk2IdleSprite;

	[SerializeField]
	private Sprite _mki2EmptySprite;

	public override float GetCurrentAccuracyRange()
	{
		// The accuracy range is the level's range reduced by a flat 45 units.
		return this.HarpoonGunLevel.GetRange() - 45f;
	}

	public override Vector2 GetRealTargetDir(Vector2 aimedDir)
	{
		return aimedDir;
	}

	public override void SetVisible(bool show)
	{
		if (show)
		{
			// Showing the gun also shows the harpoon button; hiding it hides the button and turns
			// the aim indicator off.
			Shared.Uimanager.HazbinHotelWanted("Btn_Harpoon", 10000, 0f);
			this.HarpoonTrans.gameObject.SetActive(true);
			base.SetVisible(true);
			return;
		}
		Shared.Uimanager.Wanted("Btn_Harpoon", 10000);
		// Skipped when no game scene is loaded, so hiding works outside gameplay.
		if (Shared.GameScene)
		{
			Shared.GameScene.indicator.Off();
		}
		this.HarpoonTrans.gameObject.SetActive(false);
	}

	protected override Harpoon GetHarpoon(Vector3 scale)
	{
		// Mk2 guns use a different prefab. The new harpoon is parented beside HarpoonTrans so it
		// shares that local space before the scale is applied.
		Harpoon rocket = Object.Instantiate(((!this.IsMk2) ? Shared.GameScene._prfRocketHarpoon : Shared.GameScene._prfRocketHarpoonMk2).gameObject, this.HarpoonTrans.parent).GetComponent<Harpoon>();
		rocket.transform.localScale = scale;
		// The new rocket is readied as Init readies the gun's harpoons: the gun's info, the catch's
		// earnings, and a place in the harpoon cache.
		rocket.Init(this.info, ResourceManager.GetSprite(this.info.arrow_filename), null, null);
		rocket.OnContactFish = this.cachedHarpoon.Values.First().OnContactFish;
		this.cachedHarpoon[rocket.gameObject.GetInstanceID()] = rocket;
		return rocket;
	}
	public bool IsMk2 => this.isMk2;

	// The harpoon shown in the gun while it is loaded.
	public Transform HarpoonTrans => this.ropeShootPivots[0];

	public Level HarpoonGunLevel => new Level(this.info.level);

	/// <summary>
	/// The gun's upgrade level; the aim range widens by 5 a level from 45.
	/// </summary>
	public struct Level
	{
		public int level;

		public Level(int level)
		{
			this.level = level;
		}

		public int GetRange()
		{
			return 45 + 5 * this.level;
		}
	}
}

public class RocketHarpoon : Harpoon
{
	private void Start()
	{
		this._collecting = Object.Instantiate(this._catSprite, base.transform);
		this._collecting.localPosition = Vector3.zero;
		this._lightObject.SetActive(false);
	}
	private float _nextBubbleTime;

	public override void Fire(Vector2 targetDir, Transform ropePivot, Transform collecting)
	{
		// Fire resets the explosion flag and the sound timer so a harpoon can be fired again.
		this._exploded = false;
		this._lastSFXPlayedTime = 0f;
		this.LightObject.SetActive(true);
		this.CatSpriteRenderer.sprite = this._catAngrySprite;
		base.Fire(targetDir, ropePivot, collecting);
	}

	public override void RopeCasting()
	{
	}

	private void Update()
	{
		// A bubble spawns 0.15 units ahead of the collecting point, then the next one waits a
		// random 0.1–0.25 s.
		this._nextBubbleTime -= Time.deltaTime;
		if (this._nextBubbleTime <= 0f)
		{
			this._targetPos = this._collecting.position + this._collecting.up * 0.15f;
			EffectManager.Instance.SpawnBubbleParticle(this._targetPos, this._collecting.up * 0.2f, base.transform.parent);
			this._nextBubbleTime = Random.Range(0.1f, 0.25f);
		}
		// The head target is recomputed every frame, not only when a bubble spawns.
		this._targetPos = this._collecting.position + this._collecting.up * 0.15f;
		this.HeadTarget.position = this._targetPos;
		// While waiting, the harpoon still makes bubbles but no sound cue.
		if (this._waiting)
		{
			return;
		}
		if (this._exploded)
		{
			this.LightObject.SetActive(false);
			return;
		}
		float sqrDistance = Vector2.SqrMagnitude(base.transform.position - this._targetPos);
		// Real time is used, so the cue keeps its pace when the time scale changes.
		float elapsed = Time.realtimeSinceStartup - this._lastSFXPlayedTime;
		if (elapsed >= RocketHarpoon.GetSfxInverval(sqrDistance))
		{
			this.PlaySfxOneShot();
		}
	}

	/// <summary>
	/// The interval grows with squared distance and is clamped to 0.08–0.4 s. For example, 400
	/// gives 0.198 s. Below about 161.5 it stays at 0.08 s, and above about 807.7 it stays at 0.4
	/// s.
	/// </summary>
	private static float GetSfxInverval(float sqrDistance)
	{
		return Mathf.Clamp(0.000495238103f * sqrDistance, 0.08f, 0.4f);
	}

	protected override bool ShouldFall()
	{
		// The harpoon falls, and explodes, once its direction vector is shorter than 0.35, which
		// is 0.1225 squared.
		if (this._directionVector.sqrMagnitude < Mathf.Pow(0.35f, 2f))
		{
			this.Explode();
			return true;
		}
		return false;
	}

	private void Explode()
	{
		// ShouldFall can run again after the first explosion; this guard makes Explode act only
		// once.
		if (this._exploded)
		{
			return;
		}
		this._exploded = true;
		this.CatSpriteRenderer.sprite = this._catNormalSprite;
		// The burst is a clone of this harpoon placed at the head. It starts with the same
		// serialized child list, and its own cat sprite is hidden.
		RocketHarpoon explosion = Object.Instantiate<RocketHarpoon>(this, base.transform.parent);
		explosion.transform.position = this._targetPos;
		explosion.CatSpriteRenderer.enabled = false;
		foreach (Harpoon item in this._childHarpoons)
		{
			explosion._childHarpoons.Add(item);
			// Each child is readied as the rocket was: its info and the catch's earnings.
			item.Init(this.info, this._childHarpoonSprite, this._childHarpoonMaterial, this._childRopeMaterial);
			item.OnContactFish = this.OnContactFish;
			item.gameObject.SetActive(false);
			// Rebind and Update(0) reset the animation pose only on animators that are already
			// initialized.
			if (item.Animator.isInitialized)
			{
				item.Animator.Rebind();
				item.Animator.Update(0f);
			}
			item.SpriteRenderer.enabled = true;
			item.SpriteRenderer.sprite = this._childHarpoonSprite;
			item.SpriteRenderer.material = this._childHarpoonMaterial;
			item.Rope.lineRenderer.material = this._childRopeMaterial;
		}
		explosion.HarpoonTrans.gameObject.SetActive(true);
		explosion._explosionParticle.gameObject.SetActive(true);
		explosion._lightObject.SetActive(true);
		// DOComplete(true) finishes running tweens and fires their callbacks before both objects
		// are destroyed.
		foreach (Harpoon child in this._childHarpoons)
		{
			child.DOComplete(true);
		}
		explosion.DOComplete(true);
		EffectManager.Instance.SpawnBubbleParticle(this._targetPos, this._collecting.up * 0.25f, null);
		EffectManager.Instance.SpawnRectExplosionParticle(this._targetPos, this._childHarpoons);
		explosion.Destroy();
		// The clone's list is cleared after Destroy, so it no longer refers to the shared
		// children.
		explosion._childHarpoons.Clear();
		base.Destroy();
	}

	private void PlaySfxOneShot()
	{
		this._lastSFXPlayedTime = Time.realtimeSinceStartup;
	}

	private Vector3 _targetPos;

	[SerializeField]
	private ParticleSystem _explosionParticle;

	[SerializeField]
	private List<Harpoon> _childHarpoons;

	[SerializeField]
	private Sprite _childHarpoonSprite;

	[SerializeField]
	private Material _childHarpoonMaterial;

	[SerializeField]
	private Material _childRopeMaterial;

	[SerializeField]
	private Sprite _catNormalSprite;

	[SerializeField]
	private Sprite _catAngrySprite;

	[SerializeField]
	private GameObject _lightObject;

	private bool _exploded;

	private const float MAX_SFX_INTERVAL = 0.4f;

	private const float MIN_SFX_INTERVAL = 0.08f;

	private float _lastSFXPlayedTime;
	// The cat riding the rocket: the template, the copy that rides this harpoon, and its sprite.
	[SerializeField]
	private Transform _catSprite;

	// Serialized so that a clone (the burst) holds its own copy of the cat.
	[SerializeField]
	private Transform _collecting;

	public SpriteRenderer CatSpriteRenderer => this._collecting.GetComponentInChildren<SpriteRenderer>(true);

	public GameObject LightObject => this._lightObject;

	// The harpoon body, shown again in the explosion.
	public Transform HarpoonTrans => this.visualTransform;

	// The point the rope's head follows, just ahead of the cat.
	public Transform HeadTarget => this.headPivot;

	// Loaded in the gun and not fired yet.
	private bool _waiting => this.state == E.HarpoonState.Idle || this.state == E.HarpoonState.Wait;

	// What is left of the way to the aimed point; the rocket explodes close to it.
	private Vector2 _directionVector => this._aimedPoint - (Vector2)base.transform.position;

	private Vector2 _aimedPoint = new Vector2(float.MaxValue, float.MaxValue);

	public void SetAimedPoint(Vector2 point)
	{
		this._aimedPoint = point;
	}
}
