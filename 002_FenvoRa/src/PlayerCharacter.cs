using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class PlayerCharacter : MonoBehaviour
{
    public static PlayerCharacter instance
    {
        get
        {
            return null;
        }
    }

    public bool IsInvincible { get; private set; }

    public Vector3 Position
    {
        get
        {
            return default(Vector3);
        }
    }

    public E.PlayerState State
    {
        get
        {
            return default(E.PlayerState);
        }
        set
        {
        }
    }

    public E.PlayerState IdleState
    {
        get
        {
            return default(E.PlayerState);
        }
        set
        {
        }
    }

    public Transform RopeCollectingPivot
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Unity calls Awake before Start on this object. Per-object setup that other scripts rely on
    /// in their own Start belongs here.
    /// </summary>
    private void Awake()
    {
    }

    public void Init()
    {
    }

    public void AddConsumeOxygen(float air)
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void ResetEntangle(float v)
    {
    }

    private void SetState(E.PlayerState newState)
    {
    }

    private Vector2 GetTouchDirection()
    {
        return default(Vector2);
    }

    private Vector3 GetArmAngle(Vector2 targetDir, float minAngle, float maxAngle)
    {
        return default(Vector3);
    }

    private Vector3 GetBodyAngle(Vector2 targetDir, float minAngle, float maxAngle)
    {
        return default(Vector3);
    }

    /// <summary>
    /// The defaults allow the arm to swing from 60 degrees on one side to 75 degrees on the other,
    /// so the range is not symmetric. Callers that pass their own limits replace both ends.
    /// </summary>
    private void SetArmDirection(Transform armTransform, float limitAngle_s = -60f, float limitAngle_e = 75f)
    {
    }

    public void ReadyItem(E.ConsumableItem type)
    {
    }

    /// <summary>
    /// The duration default of 0.5 seconds only matters when temporary is true. It is the delay
    /// given to WaitAndSetToIdleStateSpirte.
    /// </summary>
    public void SetSpriteToState(E.PlayerState state, bool temporary = false, float duration = 0.5f)
    {
    }

    private IEnumerator WaitAndSetToIdleStateSpirte(float duration)
    {
        return null;
    }

    public void ThrowItem(E.ConsumableItem type, Vector3 pos)
    {
    }

    public void CancelItem()
    {
    }

    public void ChangeStateDelay(float delay, E.PlayerState changeState)
    {
    }

    private IEnumerator CoChangeStateDelay(float delay, E.PlayerState changeState)
    {
        return null;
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

    public void UseOxygen(float amount)
    {
    }

    public void Escape(float duration)
    {
    }

    public int HarpoonGunId
    {
        get
        {
            return 0;
        }
    }

    public E.HarpoonType HarpoonGunType
    {
        get
        {
            return default(E.HarpoonType);
        }
    }

    public string HarpoonGunFileName
    {
        get
        {
            return null;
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
        return 0f;
    }

    public float GetHarpoonGunMaxRope()
    {
        return 0f;
    }

    public void EndIce()
    {
    }

    public void AddOxygen(float percentage)
    {
    }

    private void PlayAim()
    {
    }

    private void StopAim()
    {
    }

    private Battery GetBattery()
    {
        return null;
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

    /// <summary>
    /// Unity calls this only in the editor, when the script loads or an inspector value changes. It
    /// never runs in an Android build.
    /// </summary>
    private void OnValidate()
    {
    }

    /// <summary>
    /// This runs once, before any static member is first used. It is the only place where the
    /// static readonly defaultPos can be assigned.
    /// </summary>
    static PlayerCharacter()
    {
    }

    /// <summary>
    /// This is the backing field for instance. It is static, so it is shared by every
    /// PlayerCharacter in the scene.
    /// </summary>
    private static PlayerCharacter _instance;

    private static readonly Vector3 defaultPos;

    /// <summary>
    /// The public delegate fields stay null until something subscribes. Invoke them with ?. so an
    /// unsubscribed event does not throw.
    /// </summary>
    public Action<float> OnOxygenUpdate;

    public Action<Vector3> OnAimAtWorldPosition;

    public Action OnStopAim;

    public Action<Vector3> OnFireHarpoon;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    [SerializeField]
    private SpriteRenderer armSpriteRenderer;

    /// <summary>
    /// State and IdleState are serialized so they can be set in the inspector. The values saved in
    /// the scene are what the object starts with.
    /// </summary>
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
    /// This is an array, so batteryIdx must stay between 0 and Length minus 1 whenever it is used
    /// to index it.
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

    [SerializeField]
    private float consumeOxygen;

    private Vector3[] harpoonPos;

    private Vector3[] harpoonRotate;

    private Transform harpoonGroup;

    private Transform myTransform;

    private int batteryIdx;

    private bool _aimingNow;

    /// <summary>
    /// These fields hold the running coroutine handles so they can be passed to StopCoroutine.
    /// Starting a new one without stopping the old one lets both run at once.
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

    public PlayerStatHandler statHandler = new PlayerStatHandler();
}
