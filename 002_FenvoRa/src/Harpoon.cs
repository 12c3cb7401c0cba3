using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Harpoon : MonoBehaviour
{
	private int id;

	public E.HarpoonType type;

	private float sharp;

	private float speed;

	private float rotateSpeed;

	protected float maxLength;

	private float curLength;

	private float lengthDecreaseSpeed;

	private float curPower;

	public Transform myTransform;

	public Rigidbody2D myRigidbody;

	public BoxCollider2D myCollider;

	public SpriteRenderer spriteRenderer;

	public Transform headPivot;

	public E.HarpoonState state;

	/// <summary>
	/// Objects this harpoon holds; children are kept in _catchChildHarpoon with a link back through
	/// _parentHarpoon.
	/// </summary>
	public List<CatchableObject> catchObjectList;

	public Rope rope;

	protected Transform collectingPivot;

	public bool inDirectCollect;

	private Harpoon _parentHarpoon;

	private List<Harpoon> _catchChildHarpoon;

	private float _ropeMaxLengthFactor;

	private float _ropeVelocityFactor;

	private Coroutine _bubbleTimer;

	private Fish targetFish;

	public void Init(HarpoonGun.Info data, Sprite harpoonSprite, Material harpoonMaterial, Material ropeMaterial)
	{
	}

	public virtual void Fire(Vector2 targetDir, Transform ropePivot, Transform collecting)
	{
	}

	public float GetRopeVelocity()
	{
		return 0f;
	}

	public void SetRopeLengthFactor(float value)
	{
	}

	public void SetRopeVelocityFactor(float value)
	{
	}

	/// <summary>
	/// Defaults to a one-second delay when no time is given.
	/// </summary>
	private void StartBubbleTimer(float time = 1f)
	{
	}

	private IEnumerator CoBubbleTimer(float time)
	{
		return null;
	}

	public void GetTargetFish()
	{
	}

	private void FixedUpdate()
	{
	}

	protected float GetMaxLength()
	{
		return 0f;
	}

	private void SetRopeLength()
	{
	}

	protected virtual bool ShouldFall()
	{
		return false;
	}

	/// <summary>
	/// forceBack defaults to false, so callers must pass true explicitly to force a return.
	/// </summary>
	protected void Fall(bool forceBack = false)
	{
	}

	public virtual void RopeCasting()
	{
	}

	/// <summary>
	/// The default rotSpd is large enough that the rotation happens in a single step.
	/// </summary>
	private void Rotate(Vector2 targetDir, float rotSpd = 9999999f)
	{
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
	}

	private void CollideWithCatchable(CatchableObject obj)
	{
	}

	/// <summary>
	/// bonusSharp defaults to 1, a neutral multiplier for the power calculation.
	/// </summary>
	private float GetPower(float bonusSharp = 1f)
	{
		return 0f;
	}

	private float GetBonusPower(CatchableObject obj)
	{
		return 0f;
	}

	public void CatchObject(CatchableObject obj)
	{
	}

	public void SetParentHarpoon(Harpoon parent)
	{
	}

	public void AddChildHarpoon(Harpoon child)
	{
	}

	public virtual void CollectObject()
	{
	}

	private void AddCatchable(List<CatchableObject> newCatchObjects)
	{
	}

	private void OnValidate()
	{
	}

	public enum Rotation
	{
		LEFT,
		RIGHT
	}

	public HarpoonGun.Info info;

	public float fireAngle;

	/// <summary>
	/// The child holding the harpoon's sprite; VisualRotation turns it to face left or right.
	/// </summary>
	public Transform visualTransform;

	public System.Action<CatchableObject> OnContactFish;

	public System.Action<float> OnRopeLengthUpdated;

	private Rotation _visualRotation = Rotation.LEFT;

	public Rotation VisualRotation
	{
		get { return _visualRotation; }
		set
		{
			_visualRotation = value;
			if (visualTransform != null)
				visualTransform.localRotation = Quaternion.Euler(0f, value == Rotation.RIGHT ? 180f : 0f, 0f);
		}
	}

	/// <summary>
	/// True while the harpoon rests in the gun, neither flying nor coming back.
	/// </summary>
	public bool isWaitInIdleTime => state == E.HarpoonState.Idle || state == E.HarpoonState.Wait;

	public Rope Rope => rope;

	public SpriteRenderer SpriteRenderer => spriteRenderer;

	public Animator Animator => GetComponentInChildren<Animator>(true);

	/// <summary>
	/// Launches the harpoon forward at the given speed; a mirrored harpoon goes the other way.
	/// </summary>
	public void SetVelocity(float velocity)
	{
		if (myTransform == null)
			myTransform = transform;
		if (myRigidbody == null)
			myRigidbody = GetComponent<Rigidbody2D>();

		Vector2 dir = myTransform.right;
		if (myTransform.lossyScale.x < 0f)
			dir = -dir;

		state = E.HarpoonState.Fire;
		myRigidbody.velocity = dir * velocity;
	}
}
