/*
 * A fish swims on its own between random points in the water and can be stunned, caught or sent
 * away. Init copies the given values into info and into the base fields, builds a kinematic body,
 * a box collider and a sprite, and then picks a first target. Each frame while the game is
 * Playing, Update ages the fish, starts the swim back to a side once life_time has passed, and
 * calls Move. Move steers toward targetPos and picks a new point on arrival, or hides and releases
 * the fish once its return trip ends. Stun and OnEndGame share the coroutine handles.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
using System;

public class Fish : CatchableObject
{
	/// <summary>
	/// One row of the fish table, plus extra fields that other creatures read. Each property alias
	/// reads and writes the same field as its column name, so speedMax and speed_max are one value.
	/// </summary>
	[Serializable]
	[JalvoNor.SQLite.TableAttribute("FishInfoTable")]
	public struct Info
	{
		public int id;
		public E.FishType type;
		public string filename;
		public int name;
		public int desc;
		public E.FishSize fish_size;
		public float length;
		public float speed_max;
		public float speed_min;
		public float speed_rotate;
		public float size_width;
		public float size_height;
		public float weight;
		public float action_delay;
		public float life_time;
		public float hardnees;
		public float price;
		public bool isNew;

		/// <summary>
		/// Starts null until SetDict or AddModifiers runs, and SetDict replaces the whole table at
		/// once.
		/// </summary>
		private static Dictionary<int, Info> _dict;

		public static Dictionary<int, Info> Dict { get { return _dict; } }
		public Info(int _id, E.FishType _type, string _filename, int _name, int _desc, E.FishSize _fish_size, float _length, float _speed_max, float _speed_min, float _speed_rotate, float _size_width, float _size_height, float _weight, float _action_delay, float _life_time, float _hardness, float _price) : this() { }

		public static void SetDict(Dictionary<int, Info> d) { _dict = d; }
		static Info() { }

		public E.FishType fishType;
		public string assetName;
		public HabitType habit;
		public int level;
		public int hp;
		public string hpBar;
		public int mass;
		public int defence;
		public float resistance;
		public float speed;
		public float minDist;
		public float maxDist;
		public int growthTerm;
		public float saleCost;
		public int value;
		public float orbit;
		public float offsetY;
		public float weak;
		public float counter;
		public float backboard;
		public float minDmgMexT;

		/// <summary>
		/// Built from an id and its row or object number; the rest are filled in by the caller or
		/// given here.
		/// </summary>
		public Info(int _id, int _number, int _name = 0, string _filename = null, float _length = 0f, float _speed_max = 0f, float _speed_min = 0f, float _speed_rotate = 0f, float _size_width = 0f, float _size_height = 0f, float _life_time = 0f, float _weight = 0f, float _action_delay = 0f, float _price = 0f, float _hardness = 0f) : this()
		{
			id = _id;
			name = _name;
			filename = _filename;
			length = _length;
			speed_max = _speed_max;
			speed_min = _speed_min;
			speed_rotate = _speed_rotate;
			size_width = _size_width;
			size_height = _size_height;
			life_time = _life_time;
			weight = _weight;
			action_delay = _action_delay;
			price = _price;
			// The constructor does not set fish_size or type, so they stay zero.
			hardnees = _hardness;
		}

		/// <summary>
		/// Keeps this fish, as loaded, in the shared table under its id.
		/// </summary>
		public void AddModifiers()
		{
			if (_dict == null)
				_dict = new Dictionary<int, Info>();
			// Assigning by index overwrites an earlier entry with the same id instead of throwing.
			// Because Info is a struct, the table keeps a copy, so later edits to this value do
			// not reach it.
			_dict[id] = this;
		}

		/// <summary>
		/// Aquarium values: the room the fish takes in a tank and the EXP it gives per hour there.
		/// </summary>
		public int capacity;
		public int exp;
		public int fishId => id;
		public float rotateSpeed => speed_rotate;
		public E.FishSize size { get { return fish_size; } set { fish_size = value; } }
		public UnityEngine.UI.Graphic collider => null;

		/// <summary>
		/// Crawler values: speeds and delays under their table columns, the size as a grade, and
		/// the animated root some fish move with.
		/// </summary>
		public float speedMax { get { return speed_max; } set { speed_max = value; } }
		public float actionDelay { get { return action_delay; } set { action_delay = value; } }
		/// <summary>
		/// This is the underlying integer of fish_size.
		/// </summary>
		public int grade => (int)fish_size;
		public State state;
		public Transform animRoot;
		public Vector3 animRootPos;

		/// <summary>
		/// Creature values (jellyfish, octopus) under the names their classes use; lifeSpan is a
		/// jellyfish's frenzy length, fishExpression an octopus's face.
		/// </summary>
		public string fileName { get { return filename; } set { filename = value; } }
		public float speedMin { get { return speed_min; } set { speed_min = value; } }
		public float speedRotate { get { return speed_rotate; } set { speed_rotate = value; } }
		public float sizeWeight { get { return weight; } set { weight = value; } }
		public float lifeTime { get { return life_time; } set { life_time = value; } }
		public float fishHardness { get { return hardnees; } set { hardnees = value; } }
		public float lifeSpan;
		public int fishExpression;
	}

	/// <summary>
	/// Init writes these values, and Update, Move and SetTargetPos read the speeds and life_time
	/// from them.
	/// </summary>
	public Info info;
	private float _speed;
	public Animator myAnimator;
	private Vector2 targetPos;
	private Vector2 returnPos;
	private float currentLifeTime;
	private float curActionDelay;
	private bool _bTargeting;
	public bool bStun;
	private bool bReturn;

	private float frenzyTime;
	private float frenzyActionDelay;
	private bool isKing;

	private E.FishState _state;
	public bool isCarnivorous;
	private int eatCount;
	private Action<Fish> _onCatched;
	private static int FISH_OBSTACLE_INDEX;
	private float specialActionTiming;
	private Fish targetFish;
	private Coroutine fishAction;
	private Coroutine startMove;
	private Coroutine stopMove;
	private Coroutine stun;
	private float icehp;
	private float iceRotSpeed;
	private float iceTime;
	public bool bIce;
	public Transform iceTf;
	public GameObject blingEffectObj;
	public Transform lightTf;
	float speed { get { return _speed; } set { _speed = value; } }
	bool bTargeting { get { return _bTargeting; } set { _bTargeting = value; } }
	public E.FishState state { get { return _state; } set { _state = value; } }

	/// <summary>
	/// Init must run before Update moves the fish, because Move uses myTransform and myRigidbody
	/// without null checks.
	/// </summary>
	public void Init(int _id, int _name, string _filename, E.FishSize _size, float _length, float _speedMax, float _speedMin, float _speedRotate, float _size_width, float _size_height, float _life_time, float _sizeWeight = 0f, float _actionDelay = 1f, float _price = 5f, float _fishHardness = 50f)
	{
		info.id = _id; info.name = _name; info.filename = _filename; info.fish_size = _size; info.length = _length;
		info.speed_max = _speedMax; info.speed_min = _speedMin; info.speed_rotate = _speedRotate;
		info.size_width = _size_width; info.size_height = _size_height; info.life_time = _life_time;
		info.weight = _sizeWeight; info.action_delay = _actionDelay; info.price = _price; info.hardnees = _fishHardness;
		objSize = _size;
		hardness = _fishHardness;
		_score = _price;
		myTransform = transform;
		// With the body kinematic and gravity off, it moves only by the velocity that Move sets,
		// never by forces or by falling.
		myRigidbody = gameObject.AddComponentIfMiss<Rigidbody2D>();
		myRigidbody.gravityScale = 0f;
		myRigidbody.isKinematic = true;
		BoxCollider2D box = gameObject.AddComponentIfMiss<BoxCollider2D>();
		box.size = new Vector2(_size_width, _size_height);
		myCollider = box;
		myCollider.enabled = true;
		SetSprite();
		// These resets let a reused pooled fish start idle, unaged, not stunned and not returning.
		// ReTarget also rolls its speed.
		_state = E.FishState.Idle;
		currentLifeTime = 0f;
		bStun = bReturn = false;
		ReTarget();
	}

	/// <summary>
	/// Returns this, so the call can be chained onto a fish already set up.
	/// </summary>
	public Fish SetOnCatched(Action<Fish> onCatched) { _onCatched = onCatched; return this; }
	private void SetSprite()
	{
		spriteRenderer = gameObject.AddComponentIfMiss<SpriteRenderer>();
		spriteRenderer.sprite = ResourceManager.GetSprite(info.filename);
	}
	/// <summary>
	/// Too little power stuns the fish instead; a dead fish is not caught again.
	/// </summary>
	public override bool TryCatchWithPower(float power)
	{
		if (_state == E.FishState.Dead)
			return false;
		if (base.TryCatchWithPower(power))
			return true;
		// Calling Stun on a fish that is already stunned restarts its timer.
		Stun();
		return false;
	}
	public override bool Catch()
	{
		if (!base.Catch())
			return false;
		// The fish is marked Dead before the callback runs. Update then stops moving it and
		// TryCatchWithPower refuses it, and its running coroutines are stopped first.
		_state = E.FishState.Dead;
		OnEndGame();
		_onCatched?.Invoke(this);
		return true;
	}
	public override void Release() { base.Release(); }

	public void ReTarget() { SetTargetPos(GetRandomTargetPos()); }
	public void ReturnFish()
	{
		bReturn = true;
		// The target keeps the current height and sits 12 units out on the nearer side. For x =
		// -3, the sign of -2.99 is -1, giving (-12, y). The +0.01 sends x values just below 0 to
		// the right.
		returnPos = new Vector2(Mathf.Sign(myTransform.position.x + 0.01f) * 12f, myTransform.position.y);
		SetTargetPos(returnPos);
	}
	public void SetTargetPos(Vector3 targetPos)
	{
		this.targetPos = targetPos;
		// Each new target rolls a fresh speed between speed_min and speed_max.
		speed = UnityEngine.Random.Range(info.speed_min, info.speed_max);
	}
	/// <summary>
	/// A point in the water below the diver.
	/// </summary>
	private static Vector2 GetRandomTargetPos() { return new Vector2(UnityEngine.Random.Range(-6f, 6f), UnityEngine.Random.Range(-4f, 1.5f)); }
	public void Move()
	{
		Vector2 diff = targetPos - (Vector2)myTransform.position;
		// The fish counts as arrived when it is within 0.2 units.
		if (diff.magnitude < 0.2f)
		{
			if (bReturn)
			{
				// On a return trip, arriving hides and releases the fish instead of picking a new
				// point.
				gameObject.SetActive(false);
				Release();
				return;
			}
			ReTarget();
			return;
		}
		Rotate(diff);
		// Only the direction comes from diff, and speed sets the length. For diff (3,4) and speed
		// 2 the velocity is (1.2,1.6). A stunned fish still turns but does not move.
		myRigidbody.velocity = diff.normalized * (bStun ? 0f : speed);
	}
	public void Rotate(Vector2 targetDir)
	{
		// Fish face left or right only.
		if (spriteRenderer != null)
			spriteRenderer.flipX = targetDir.x > 0f;
	}
	public void FishAction() { }
	private IEnumerator CoFishAction() { return null; }
	private IEnumerator CoSpecialFishAction() { return null; }
	public void StartMove() { }
	private IEnumerator CoStartMove() { return null; }
	public void StopMove() { }
	private IEnumerator CoStopMove() { return null; }
	public void Stun(float time = 1)
	{
		// Stopping the earlier stun keeps its timer from clearing bStun while the new one runs.
		if (stun != null)
			StopCoroutine(stun);
		stun = StartCoroutine(CoStun(time));
	}
	private IEnumerator CoStun(float time)
	{
		bStun = true;
		// This stops the fish at once, and Move keeps the velocity at zero until bStun clears.
		myRigidbody.velocity = Vector2.zero;
		yield return new WaitForSeconds(time);
		bStun = false;
		stun = null;
	}
	public void GrowSize() { }
	public void Targeting(Vector3 pos, bool targeting = true) { }

	public void SetExpression(E.FishExpression type) { }

	public void Frozen() { }
	public void FrozenBreak() { }

	private void OnValidate() { }

	static Fish() { }

	public enum HabitType
	{
		NONE
	}

	/// <summary>
	/// ANIMATION: the fish moves with its animated root (Info.animRoot) instead of by itself.
	/// </summary>
	public enum State
	{
		NORMAL,
		ANIMATION
	}

	public override float price => info.price;

	private void Update()
	{
		// A dead fish, or any fish while the game is not Playing, stops drifting. The velocity of
		// a caught fish is left to whatever holds it.
		if (_state == E.FishState.Dead || isCatched || GameManager.instance == null || GameManager.instance.state != E.IngameState.Playing)
		{
			if (!isCatched && myRigidbody != null)
				myRigidbody.velocity = Vector2.zero;
			return;
		}
		currentLifeTime += Time.deltaTime;
		// A life_time of zero or less means no time limit. The bReturn check starts the return
		// only once, so the return speed is not rolled again every frame.
		if (!bReturn && info.life_time > 0f && currentLifeTime > info.life_time)
			ReturnFish();
		Move();
	}

	/// <summary>
	/// The round is over: the fish stops whatever it was doing.
	/// </summary>
	public void OnEndGame()
	{
		StopAllCoroutines();
		// Clearing the handles means a later Stun does not try to stop a coroutine that has
		// already ended.
		fishAction = null;
		startMove = null;
		stopMove = null;
		stun = null;
	}

	/// <summary>
	/// Same as info.id.
	/// </summary>
	public int Id => info.id;
}
