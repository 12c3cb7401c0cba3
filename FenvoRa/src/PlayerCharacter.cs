/*
 * Drives the player diver, kept as one static instance. Init equips the chosen harpoon gun, fills
 * the air and hooks the fire button: pressing it runs PlayAim and releasing it runs StopAim. While
 * the game state is Playing, Update drains air at a per-second rate, keeps turning the arm toward
 * the pointer during an aim, and fires repeatedly for a held gatling gun. FireHarpoon throttles
 * shots by the gun's interval and needs an idle cached harpoon; it then shows the Fire state and,
 * through ChangeStateDelay, returns to the idle state. Thrown items act on fish and other
 * catchable objects within ITEM_RANGE of where they land. Awake must run before Init, because Init
 * positions through the transform cached in Awake.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to whichever PlayerCharacter woke last; null until an Awake has run.
    /// </summary>
    public static PlayerCharacter instance
    {
        get
        {
            return _instance;
        }
    }

    public bool IsInvincible { get; private set; }

    public Vector3 Position
    {
        get
        {
            return myTransform.position;
        }
    }

    /// <summary>
    /// Writing goes through SetState, so the animation controller is told of every change.
    /// </summary>
    public E.PlayerState State
    {
        get
        {
            return _state;
        }
        set
        {
            SetState(value);
        }
    }

    /// <summary>
    /// The state that firing, throwing and cancelling fall back to; setting it does not change the
    /// current state.
    /// </summary>
    public E.PlayerState IdleState
    {
        get
        {
            return _idleState;
        }
        set
        {
            _idleState = value;
        }
    }

    public Transform RopeCollectingPivot
    {
        get
        {
            return _ropeCollectingPivot;
        }
    }

    /// <summary>
    /// Caches the transform used by Position, Init and Update, and gives the serialized animator to
    /// animController before any state change.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        myTransform = transform;
        animController.animator = animator;
    }

    /// <summary>
    /// Readies the diver for the dive: position, the equipped harpoon gun in the arm, full air
    /// used at the stage's rate, and the fire button.
    /// </summary>
    public void Init()
    {
        myTransform.position = defaultPos;
        // The gun is held in the arm, so aiming the arm aims the gun.
        harpoonDefaultContainer.SetParent(armTransform, false);
        // Gatling maps to prefab 1, Rocket to 3, and every other type to 0 in
        // HarpoonGunPrefabContainer.
        int gunIndex = HarpoonGunType == E.HarpoonType.Gatling ? 1 : HarpoonGunType == E.HarpoonType.Rocket ? 3 : 0;
        harpoonGun = Instantiate(HarpoonGunPrefabContainer.Instance.GetHarpoonGun(gunIndex).gameObject, harpoonDefaultContainer).GetComponent<HarpoonGun>();
        // The gun's stats are built from the harpoon's stored data at its stored level plus one.
        harpoonGun.info = HarpoonGun.GetHarpoonInfo(DataManager.instance.dicHarpoonInfo[HarpoonGunId], DataManager.instance.dicHarpoonInfo[HarpoonGunId].level + 1);
        harpoonGun.collectingPivot = _ropeCollectingPivot;
        harpoonGun.gameObject.SetActive(true);
        harpoonGun.Init();
        // One slot for each rope shoot pivot; FireHarpoon reads slot 0 to find a rocket.
        harpoonGun.currentHarpoons = new Harpoon[harpoonGun.ropeShootPivots.Length];
        oxygen.Init();
        // Resets the per-second drain to the stage's rate, so anything added by AddConsumeOxygen
        // before Init is lost.
        consumeOxygen = StageManager.instance.ConsumeAir;
        harpoonTrigger.SetItemAction(PlayAim, StopAim);
        onEnd = false;
        SetState(_idleState);
    }

    /// <summary>
    /// Adds to the per-second drain, and a negative value lowers it; for example, 2 plus 0.5 gives
    /// 2.5 per second, about 0.042 per frame at 60 fps.
    /// </summary>
    public void AddConsumeOxygen(float air)
    {
        consumeOxygen += air;
    }

    private void Start()
    {
    }

    /// <summary>
    /// While the dive runs the air goes down; a held gatling gun keeps firing as it is ready.
    /// </summary>
    private void Update()
    {
        // Outside Playing nothing drains or aims, and nothing runs at all until a harpoon gun is
        // set.
        if (harpoonGun == null || GameManager.instance.state != E.IngameState.Playing)
            return;
        // The rate is per second, so it is scaled by the frame time: 1.5 at a deltaTime of 0.02
        // drains 0.03.
        UseOxygen(consumeOxygen * Time.deltaTime);
        if (_aimingNow)
        {
            SetArmDirection(armTransform);
            OnAimAtWorldPosition?.Invoke(myTransform.position + (Vector3)GetTouchDirection());
            // Called every frame while pressed; FireHarpoon's interval check limits the real rate
            // of fire.
            if (HarpoonGunType == E.HarpoonType.Gatling && harpoonTrigger.isPress)
                FireHarpoon();
        }
    }

    public void ResetEntangle(float v)
    {
    }

    /// <summary>
    /// Does not compare with the current state, so re-entering the same state still calls
    /// ChangeState.
    /// </summary>
    private void SetState(E.PlayerState newState)
    {
        _state = newState;
        animController.ChangeState(newState);
    }

    /// <summary>
    /// From the arm to the touched point in the world.
    /// </summary>
    private Vector2 GetTouchDirection()
    {
        Camera cam = Camera.main;
        // Without a main camera the mouse's screen position is used as it is; the z part is
        // dropped by the Vector2 return.
        Vector3 touch = cam != null ? cam.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
        return touch - armTransform.position;
    }

    private Vector3 GetArmAngle(Vector2 targetDir, float minAngle, float maxAngle)
    {
        return default(Vector3);
    }

    private Vector3 GetBodyAngle(Vector2 targetDir, float minAngle, float maxAngle)
    {
        return default(Vector3);
    }

    private void SetArmDirection(Transform armTransform, float limitAngle_s = -60f, float limitAngle_e = 75f)
    {
        // Angles count from straight down; the arm's right side points where it aims.
        float angle = Mathf.Clamp(Vector2.SignedAngle(Vector2.down, GetTouchDirection()), limitAngle_s, limitAngle_e);
        // Example: pointing straight down gives 0° and a rotation of -90°; pointing right gives
        // +90°, which is clamped to 75°, giving -15°; pointing left gives -90°, which is clamped
        // to -60°, giving -150°.
        armTransform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
    }

    /// <summary>
    /// Starts far in the past so the first shot is never held back by the interval.
    /// </summary>
    private float _lastFireTime = -1000f;

    /// <summary>
    /// Fires when the gun's interval has passed and a harpoon is back in it; gatling spread turns
    /// the arm to the real direction first.
    /// </summary>
    private void FireHarpoon()
    {
        // Example: a last shot at 10.0 s with a 0.25 s interval allows the next shot from 10.25 s.
        if (Time.time < _lastFireTime + harpoonGun.GetInterval())
            return;
        bool loaded = false;
        // Scans the whole cache; a null or empty cache leaves loaded false and nothing fires.
        foreach (Harpoon harpoon in harpoonGun.cachedHarpoon.Values)
            loaded |= harpoon != null && !harpoon.gameObject.activeSelf;
        if (!loaded)
            return;
        // Stamped only after both checks pass, so a refused attempt does not delay the next shot.
        _lastFireTime = Time.time;
        Vector2 dir = harpoonGun.GetRealTargetDir(GetTouchDirection());
        // Uses the same -60° to 75° limits as SetArmDirection's defaults, so the shot leaves along
        // the arm.
        float angle = Mathf.Clamp(Vector2.SignedAngle(Vector2.down, dir), -60f, 75f);
        armTransform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
        harpoonGun.Fire(myTransform.position + (Vector3)dir);
        // A rocket flies to the touched point (and bursts there).
        (harpoonGun.currentHarpoons[0] as RocketHarpoon)?.SetAimedPoint(armTransform.position + (Vector3)dir);
        // Runs after the rocket check, which the null-conditional skips when slot 0 holds no
        // RocketHarpoon.
        harpoonGun.OnFire();
        harpoonGun.OnFireAction?.Invoke();
        OnFireHarpoon?.Invoke(dir);
        // The Fire state lasts one gun interval before falling back to the idle state.
        SetState(E.PlayerState.Fire);
        ChangeStateDelay(harpoonGun.GetInterval(), _idleState);
    }

    /// <summary>
    /// Clearing the aim makes a later release of the fire button do nothing, because StopAim
    /// returns early.
    /// </summary>
    public void ReadyItem(E.ConsumableItem type)
    {
        _aimingNow = false;
        SetState(E.PlayerState.Ready);
    }

    public void SetSpriteToState(E.PlayerState state, bool temporary = false, float duration = 0.5f)
    {
    }

    private IEnumerator WaitAndSetToIdleStateSpirte(float duration)
    {
        return null;
    }

    /// <summary>
    /// Bait draws the fish around where it lands, the battery stuns them, the net catches what it covers.
    /// </summary>
    public void ThrowItem(E.ConsumableItem type, Vector3 pos)
    {
        // Flattened to z = 0, so the item objects placed below sit on the play plane.
        pos.z = 0f;
        foreach (Fish fish in FindObjectsOfType<Fish>())
        {
            // Dead fish are skipped, and so is anything farther than ITEM_RANGE; a fish at exactly
            // 3.5 is still reached.
            if (fish.state == E.FishState.Dead || Vector2.Distance(fish.transform.position, pos) > ITEM_RANGE)
                continue;
            // A net pays gold only when Catch returns true, with the price rounded by
            // Mathf.RoundToInt: 12.5 pays 12 and 13.5 pays 14.
            if (type == E.ConsumableItem.Bait)
                fish.SetTargetPos(pos);
            else if (type == E.ConsumableItem.Battery)
                fish.Stun(3f);
            else if (type == E.ConsumableItem.Net && fish.Catch())
                Currency.Gold.Earn(Mathf.RoundToInt(fish.price));
        }
        // The creatures of their own kind take the battery as a stun and go for the bait.
        foreach (CatchableObject creature in FindObjectsOfType<CatchableObject>())
        {
            // Fish were handled above, and the net has no branch here, so it only affects fish.
            if (creature is Fish || Vector2.Distance(creature.transform.position, pos) > ITEM_RANGE)
                continue;
            // Sent by name with DontRequireReceiver, so creatures without a Stun method are passed
            // over without error.
            if (type == E.ConsumableItem.Battery)
                creature.SendMessage("Stun", 3f, SendMessageOptions.DontRequireReceiver);
            else if (type == E.ConsumableItem.Bait && creature is Crawler crawler)
                crawler.Targeting(pos);
            else if (type == E.ConsumableItem.Bait && creature is Octopus octopus)
                octopus.Targeting(pos);
            else if (type == E.ConsumableItem.Bait && creature is Jellyfish jellyfish)
                jellyfish.Targeting(pos);
        }
        // The item's object is moved to the landing point after its effect; each battery throw
        // takes the next battery from GetBattery.
        if (type == E.ConsumableItem.Bait)
            bait.transform.position = pos;
        else if (type == E.ConsumableItem.Battery)
            GetBattery().transform.position = pos;
        else if (type == E.ConsumableItem.Net)
            netGun.transform.position = pos;
        Debug.Log("[item] " + type + " at " + (Vector2)pos);
        // A throw always ends in the idle state, even when nothing was in range.
        SetState(_idleState);
    }

    public void CancelItem()
    {
        SetState(_idleState);
    }

    /// <summary>
    /// Keeps at most one pending change: a new call stops the earlier coroutine, so only the latest
    /// delay and state apply.
    /// </summary>
    public void ChangeStateDelay(float delay, E.PlayerState changeState)
    {
        if (changeStateDelay != null)
            StopCoroutine(changeStateDelay);
        changeStateDelay = StartCoroutine(CoChangeStateDelay(delay, changeState));
    }

    /// <summary>
    /// Clears the handle once it has run, so ChangeStateDelay does not stop a coroutine that has
    /// already finished.
    /// </summary>
    private IEnumerator CoChangeStateDelay(float delay, E.PlayerState changeState)
    {
        yield return new WaitForSeconds(delay);
        SetState(changeState);
        changeStateDelay = null;
    }

    private void Recoil(float power, float time)
    {
    }

    private IEnumerator CoRecoil(float power, float time)
    {
        return null;
    }

    private IEnumerator NormalRecoilAnimation(Vector3 bodyAngle, Vector3 armAngle, float time)
    {
        return null;
    }

    private IEnumerator GatlingRecoilAnimation(Vector3 bodyAngle, Vector3 armAngle, float time)
    {
        return null;
    }

    public void SetToPermanentlyInvincible()
    {
    }

    public void InvincibleTime(float time)
    {
    }

    private IEnumerator CoInvincible(float time)
    {
        return null;
    }

    private void SetCharacterColor(Color col)
    {
    }

    public void StopMyCoroutine()
    {
    }

    public void PlayLandingAnimation(float normalizeTime)
    {
    }

    public void PullNet()
    {
    }

    public void Shock(float damage)
    {
    }

    public void ShowShockEffect()
    {
    }

    public void StartEntangle(float entanglePower)
    {
    }

    public void Struggle()
    {
    }

    public void EndEntangle()
    {
    }

    public void SetDustParticleOn()
    {
    }

    public void StartIce(float icePower)
    {
    }

    /// <summary>
    /// When the air runs out the dive is over (GameManager offers a continue).
    /// </summary>
    public void UseOxygen(float amount)
    {
        // Once the tank reads empty, further calls return early, with no update event and no
        // repeated GameOver, until air is added back.
        if (oxygen.GetRemainingOxygen() <= 0f)
            return;
        // The bool from Oxygen.UseOxygen decides GameOver; listeners receive remaining air over
        // the maximum.
        bool left = oxygen.UseOxygen(amount);
        OnOxygenUpdate?.Invoke(oxygen.GetRemainingOxygen() / oxygen.GetMaxOxygen());
        if (!left)
            GameManager.instance.GameOver();
    }

    public void Escape(float duration)
    {
    }

    public int HarpoonGunId
    {
        get
        {
            return Global.currentHarpoonId;
        }
    }

    public E.HarpoonType HarpoonGunType
    {
        get
        {
            return DataManager.instance.dicHarpoonInfo[HarpoonGunId].type;
        }
    }

    public string HarpoonGunFileName
    {
        get
        {
            return DataManager.instance.dicHarpoonInfo[HarpoonGunId].gun_filename;
        }
    }

    public float HarpoonGunAccuracyRange
    {
        get
        {
            return 0f;
        }
    }

    public float GetMaxOxygen()
    {
        return oxygen.GetMaxOxygen();
    }

    public float GetHarpoonGunMaxRope()
    {
        return 0f;
    }

    public void EndIce()
    {
    }

    /// <summary>
    /// Gives back a share (0-100) of the full tank.
    /// </summary>
    public void AddOxygen(float percentage)
    {
        // Adds air as a negative use: a maximum of 100 at 25% calls UseOxygen(-25); there is no
        // check for GameOver here.
        oxygen.UseOxygen(-GetMaxOxygen() * percentage / 100f);
        OnOxygenUpdate?.Invoke(oxygen.GetRemainingOxygen() / oxygen.GetMaxOxygen());
    }

    /// <summary>
    /// Pressing the screen aims the arm at the touch.
    /// </summary>
    private void PlayAim()
    {
        // An aim can only start while Playing, and a press at any other time leaves _aimingNow
        // false.
        if (GameManager.instance.state != E.IngameState.Playing)
            return;
        _aimingNow = true;
        SetState(E.PlayerState.Ready);
        SetArmDirection(armTransform);
    }

    /// <summary>
    /// Releasing fires at the touch and ends the aim.
    /// </summary>
    private void StopAim()
    {
        // A release without a matching aim, or after ReadyItem, does nothing.
        if (!_aimingNow)
            return;
        _aimingNow = false;
        // The shot can still be refused by the interval or by having no loaded harpoon, but
        // OnStopAim is raised either way.
        FireHarpoon();
        OnStopAim?.Invoke();
    }

    /// <summary>
    /// Hands out batteries in turn, creating one if none are set. With three, starting from index
    /// 0, calls return 1, 2, 0, 1 and so on.
    /// </summary>
    private Battery GetBattery()
    {
        if (batterys == null || batterys.Length == 0)
            batterys = new[] { new GameObject("Battery").AddComponent<Battery>() };
        batteryIdx = (batteryIdx + 1) % batterys.Length;
        return batterys[batteryIdx];
    }

    public Transform AnimatorTransform
    {
        get
        {
            return null;
        }
    }

    public Vector3 GetTopPosition()
    {
        return default(Vector3);
    }

    public bool IsIceActive()
    {
        return false;
    }

    public Vector3 GetLifeRopePosition()
    {
        return default(Vector3);
    }

    public void SetAirTankLocalPosition(Vector3 localPos)
    {
    }

    public void SetRotation(Vector3 eulerRotation)
    {
    }

    public void SetPosition(Vector3 position)
    {
    }

    public void RotateTo(Vector3 toValue, float animTime)
    {
    }

    public void MoveYTo(float toValue, float animTime, Ease easing)
    {
    }

    public void ShakePosition(float duration, Vector3 strength, int vibrato)
    {
    }

    public void IncreaseRopeRange(float factor)
    {
    }

    public void Land()
    {
    }

    public bool IsTweeningNow
    {
        get
        {
            return default(bool);
        }
    }

    private void OnValidate()
    {
    }

    /// <summary>
    /// Sets the start position that Init moves the diver to.
    /// </summary>
    static PlayerCharacter()
    {
        defaultPos = new Vector3(0f, 3.5f, 0f);
    }

    private static PlayerCharacter _instance;

    private static readonly Vector3 defaultPos;

    /// <summary>
    /// Raised with remaining air divided by the maximum.
    /// </summary>
    public Action<float> OnOxygenUpdate;

    /// <summary>
    /// Raised each aiming frame with the point one touch-direction away from the body.
    /// </summary>
    public Action<Vector3> OnAimAtWorldPosition;

    public Action OnStopAim;

    /// <summary>
    /// Receives the fired direction widened to a Vector3 with z = 0.
    /// </summary>
    public Action<Vector3> OnFireHarpoon;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    [SerializeField]
    private SpriteRenderer armSpriteRenderer;

    [SerializeField]
    private E.PlayerState _state;

    [SerializeField]
    private E.PlayerState _idleState;

    [SerializeField]
    private Transform airTankTransform;

    [SerializeField]
    private Transform bodyTransform;

    [SerializeField]
    private Transform armTransform;

    [SerializeField]
    private Transform topPositionTransform;

    [SerializeField]
    private Transform harpoonDefaultContainer;

    [SerializeField]
    private Transform itemArmTransform;

    [SerializeField]
    private SpriteRenderer itemArmSpriteRenderer;

    [SerializeField]
    private SpriteRenderer itemSpriteRenderer;

    [SerializeField]
    private SpriteRenderer airtankSpriteRenderer;

    [SerializeField]
    private GameObject sweatObject;

    [SerializeField]
    private GameObject dustParticleObject;

    [SerializeField]
    private GameObject boostEffect;

    [SerializeField]
    private GameObject iceObject;

    [SerializeField]
    private UIButton_HarpoonFire harpoonTrigger;

    [SerializeField]
    private AudioSource specialAudio;

    [SerializeField]
    private GameObject headLightCircleObj;

    [SerializeField]
    [Header("장비 데이터")]
    private HarpoonGun harpoonGun;

    [SerializeField]
    private Oxygen oxygen;

    [SerializeField]
    private Rope lifeRope;

    [SerializeField]
    private Bait bait;

    [SerializeField]
    private NetObject netGun;

    /// <summary>
    /// Cycled through by GetBattery.
    /// </summary>
    [SerializeField]
    private Battery[] batterys;

    [SerializeField]
    [Header("포인트 데이터")]
    private Transform ropePullPivot;

    [SerializeField]
    private Transform ropeNetGunShotPivot;

    [SerializeField]
    private Transform lifeRopePivot;

    [SerializeField]
    private Transform _ropeCollectingPivot;

    [SerializeField]
    private SpriteContainer _harpoonSpriteContainer;

    private float entangle;

    /// <summary>
    /// Air drained per second; Init overwrites it with the stage's rate.
    /// </summary>
    [SerializeField]
    private float consumeOxygen;

    private Vector3[] harpoonPos;

    private Vector3[] harpoonRotate;

    private Transform harpoonGroup;

    private Transform myTransform;

    private int batteryIdx;

    /// <summary>
    /// Set by PlayAim and cleared by StopAim and ReadyItem; Update aims the arm only while it is
    /// true.
    /// </summary>
    private bool _aimingNow;

    /// <summary>
    /// The pending delayed state change, kept so ChangeStateDelay can stop it.
    /// </summary>
    private Coroutine changeStateDelay;

    private Coroutine recoil;

    private Coroutine recoilAnimation;

    public PlayerAnimController animController = new PlayerAnimController();

    public PlayerClimbController climbController = new PlayerClimbController();

    /// <summary>
    /// Set when the round has ended for the player.
    /// </summary>
    public bool onEnd;

    // How far from where an item lands it reaches fish (the bait's attract range).
    private const float ITEM_RANGE = 3.5f;

    public PlayerStatHandler statHandler = new PlayerStatHandler();
}
