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

	/// <summary>
	/// Sets up the harpoon's body (sprite, trigger-less box, weightless rigidbody) and its rope, a
	/// line from the gun's pivot to this harpoon; it rests hidden until fired.
	/// </summary>
	public void Init(HarpoonGun.Info data, Sprite harpoonSprite, Material harpoonMaterial, Material ropeMaterial)
	{
		info = data;
		id = data.id;
		type = data.type;
		sharp = data.sharp;
		speed = data.speed;
		maxLength = data.rope;
		_ropeMaxLengthFactor = 1f;
		_ropeVelocityFactor = 1f;
		catchObjectList = new List<CatchableObject>();
		_catchChildHarpoon = new List<Harpoon>();
		myTransform = transform;
		if (visualTransform == null)
			visualTransform = new GameObject("Visual").ChangeParent(myTransform).InitLocalTransformation().transform;
		spriteRenderer = visualTransform.gameObject.AddComponentIfMiss<SpriteRenderer>();
		spriteRenderer.sprite = harpoonSprite;
		if (harpoonMaterial != null)
			spriteRenderer.material = harpoonMaterial;
		myRigidbody = gameObject.AddComponentIfMiss<Rigidbody2D>();
		myRigidbody.gravityScale = 0f;
		myCollider = gameObject.AddComponentIfMiss<BoxCollider2D>();
		if (headPivot == null)
			headPivot = myTransform;
		if (rope == null)
		{
			HookRope hookRope = new GameObject("Rope").AddComponent<HookRope>();
			hookRope.gameObject.ChangeParent(myTransform).InitLocalTransformation();
			hookRope.mainLine = new GameObject("MainLine").ChangeParent(hookRope.transform).InitLocalTransformation().transform;
			hookRope.mainLineRenderer = hookRope.mainLine.gameObject.AddComponent<SpriteRenderer>();
			hookRope.lineRenderer = hookRope.gameObject.AddComponent<LineRenderer>();
			hookRope._setting = new Rope.Setting() { length = hookRope.defaultRopeLength, friction = 1f };
			hookRope._ropeData = new Rope.RopeData() { nodes = new List<Rope.Node>() { new Rope.Node(), new Rope.Node() }, length = maxLength };
			hookRope.target = myTransform;
			rope = hookRope;
		}
		if (ropeMaterial != null)
			rope.lineRenderer.material = ropeMaterial;
		state = E.HarpoonState.Idle;
		gameObject.SetActive(false);
	}

	public virtual void Fire(Vector2 targetDir, Transform ropePivot, Transform collecting)
	{
		collectingPivot = collecting;
		rope._ropeData.headPivot = ropePivot;
		Rotate(targetDir);
		gameObject.SetActive(true);
		SetVelocity(GetRopeVelocity());
	}

	public float GetRopeVelocity()
	{
		return speed * _ropeVelocityFactor;
	}

	public void SetRopeLengthFactor(float value)
	{
		_ropeMaxLengthFactor = value;
	}

	public void SetRopeVelocityFactor(float value)
	{
		_ropeVelocityFactor = value;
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

	/// <summary>
	/// Flying, the rope runs out until its length is reached; coming back, the harpoon is reeled to
	/// the gun and hands over what it holds.
	/// </summary>
	private void FixedUpdate()
	{
		if (myRigidbody == null)
			return;
		if (state == E.HarpoonState.Fire)
		{
			SetRopeLength();
			if (ShouldFall() || curLength >= GetMaxLength())
				Fall();
		}
		else if (state == E.HarpoonState.Back)
		{
			SetRopeLength();
			Vector2 diff = RopeHead.position - myTransform.position;
			float step = GetRopeVelocity() * Time.fixedDeltaTime;
			if (diff.magnitude <= step)
			{
				myRigidbody.velocity = Vector2.zero;
				myTransform.position = RopeHead.position;
				CollectObject();
			}
			else
				myRigidbody.velocity = diff.normalized * GetRopeVelocity();
		}
	}

	/// <summary>
	/// Where the rope starts: the pivot it was fired from.
	/// </summary>
	private Transform RopeHead => rope._ropeData.headPivot != null ? rope._ropeData.headPivot : myTransform.parent;

	protected float GetMaxLength()
	{
		return maxLength * _ropeMaxLengthFactor;
	}

	private void SetRopeLength()
	{
		curLength = Vector2.Distance(RopeHead.position, myTransform.position);
		OnRopeLengthUpdated?.Invoke(curLength);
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
		if (state != E.HarpoonState.Fire && !forceBack)
			return;
		state = E.HarpoonState.Back;
		myCollider.enabled = false;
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
		if (state != E.HarpoonState.Fire)
			return;
		CatchableObject obj = other.collider.GetComponent<CatchableObject>();
		if (obj != null && obj.catchable)
			CollideWithCatchable(obj);
	}

	/// <summary>
	/// A strong enough hit holds the object; otherwise the harpoon glances off and comes back.
	/// </summary>
	private void CollideWithCatchable(CatchableObject obj)
	{
		obj.parentTF = headPivot;
		if (obj.TryCatchWithPower(GetPower(GetBonusPower(obj))))
			CatchObject(obj);
		else
			Fall();
	}

	/// <summary>
	/// bonusSharp defaults to 1, a neutral multiplier for the power calculation.
	/// </summary>
	private float GetPower(float bonusSharp = 1f)
	{
		curPower = sharp * bonusSharp * 100f;
		return curPower;
	}

	private float GetBonusPower(CatchableObject obj)
	{
		return 1f;
	}

	public void CatchObject(CatchableObject obj)
	{
		catchObjectList.Add(obj);
		OnContactFish?.Invoke(obj);
		Fall();
	}

	public void SetParentHarpoon(Harpoon parent)
	{
	}

	public void AddChildHarpoon(Harpoon child)
	{
	}

	/// <summary>
	/// Hands what the harpoon holds to the collector and puts the harpoon back in the gun.
	/// </summary>
	public virtual void CollectObject()
	{
		foreach (CatchableObject obj in catchObjectList)
			obj.Collect(collectingPivot != null ? collectingPivot : myTransform.parent);
		catchObjectList.Clear();
		state = E.HarpoonState.Wait;
		myCollider.enabled = true;
		rope.gameObject.SetActive(false);
		gameObject.SetActive(false);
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
	/// <summary>
	/// Removes this harpoon from the scene.
	/// </summary>
	public void Destroy()
	{
		Object.Destroy(gameObject);
	}
}
