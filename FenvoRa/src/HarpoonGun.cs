/*
 * Drives a harpoon gun. Info holds one harpoon's stats, and GetHarpoonInfo scales them by level.
 * The gun uses those stats to time shots, size and launch harpoons and flash its muzzle light.
 * Init pools one harpoon per rope pivot in cachedHarpoon. Fire picks the pivot nearest the target,
 * takes an inactive harpoon from that pool and records the shot time that Ready and IdleNow
 * compare against info.interval. In Mk2 mode no pool is built: Fire moves the gun's own child
 * harpoon, and readiness rests on the cooldown alone.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public abstract class HarpoonGun : MonoBehaviour
{
    /// <summary>
    /// One harpoon's row. The fields down to rope are table columns, and the fields after them hold
    /// level and upgrade state. The read-only properties expose these under other names; for
    /// example, fishing_power and item_value both read sharp.
    /// </summary>
    [JalvoNor.SQLite.TableAttribute("HarpoonInfoTable")]
    public struct Info
    {
        public int id;
        public E.HarpoonType type;
        public string gun_filename;
        public string arrow_filename;
        public string rope_filename;
        public float rope_width;
        public int name_id;

        public float sharp;
        public float speed;
        public float demand;
        public float interval;
        public float rope;

        /// <summary>
        /// Copies only the fields declared above it; grade, level, point, critical and list are not
        /// taken from copy.
        /// </summary>
        public Info(Info copy)
        {
            id = copy.id;
            type = copy.type;
            gun_filename = copy.gun_filename;
            arrow_filename = copy.arrow_filename;
            rope_filename = copy.rope_filename;
            rope_width = copy.rope_width;
            name_id = copy.name_id;

            sharp = copy.sharp;
            speed = copy.speed;
            demand = copy.demand;
            interval = copy.interval;
            rope = copy.rope;
        }

        public int grade;
        public int level;
        public int point;
        public float critical;
        public List<LevelInfo> list;

        /// <summary>
        /// new Info { ... }, as used by the factor helpers below, runs this constructor and so also
        /// allocates a list.
        /// </summary>
        public Info()
        {
            list = new List<LevelInfo>();
        }

        // How the store shows and prices a harpoon.
        public enum Status
        {
            NeedUpdate,
            Expend,
            Using
        }

        public Status status { get; set; }
        /// <summary>
        /// name and description are looked up on every read. The description sits 100 ids after the
        /// name, so name_id 5 gives text 105.
        /// </summary>
        public string name => TextOf(name_id);
        public string description => TextOf(name_id + 100);
        /// <summary>
        /// Asks the store singleton each time it is read, so the price follows the store rather
        /// than a stored column.
        /// </summary>
        public int price => StoreManager.instance.GetPrice_HarpoonPurchase(id);
        public int nextID => id + 1;
        /// <summary>
        /// Mathf.RoundToInt rounds halves to even, so a sharp of 2.5 shows as 2.
        /// </summary>
        public int sharpness => Mathf.RoundToInt(sharp);
        public float item_value => sharp;
        public float fishing_power => sharp;
        public float multi_catch_time => interval;
        public float hook_delay => speed;
        public float upgrade_price => demand;
        public float maxRope => rope;
        /// <summary>
        /// multi_catch_count reads grade and max_single_catch reads point, the same fields the long
        /// Init overload writes.
        /// </summary>
        public int multi_catch_count => grade;
        public int max_single_catch => point;

        // Harpoon texts (the name at name_id, the description 100 after it).
        static string TextOf(int textId)
        {
            // A null text table is treated as empty. FirstOrDefault yields null when no entry has
            // the id, which the next line turns into string.Empty.
            DataManager.Text.Info text = (DataManager.instance.harpoonTextData ?? new DataManager.Text.Info[0]).FirstOrDefault(x => x.id == textId);
            return text != null ? text.text : string.Empty;
        }
    }

    public System.Action OnFireAction;

    public Transform myTransform;
    public Transform collectingPivot;
    
    [SerializeField] protected SpriteRenderer bodySpriteRenderer;
    [SerializeField] private Material _harpoonMaterial;
    [SerializeField] private Material _defaultHarpoonGunMaterial;

    public Transform[] ropeShootPivots;
    /// <summary>
    /// Pool of harpoons keyed by GameObject instance ID, filled by Init with one harpoon per rope
    /// pivot. GetHarpoon hands out entries whose GameObject is inactive.
    /// </summary>
    public Dictionary<int, Harpoon> cachedHarpoon = new Dictionary<int, Harpoon>();

    public Info info;

    /// <summary>
    /// Slot i holds the harpoon last fired from ropeShootPivots[i]. Ready and SetToNetEmptySprite
    /// index it by pivot, so it needs at least as many slots as there are pivots.
    /// </summary>
    public Harpoon[] currentHarpoons;
    private bool isInit = false;
    /// <summary>
    /// When true, the gun fires its own child harpoon instead of pooled ones: Init builds no pool,
    /// and Ready, IdleNow and Fire take separate paths.
    /// </summary>
    protected bool isMk2 = false;

    private Material ropeMaterial;
    private SpriteContainer _harpoonSpriteContianer;
    /// <summary>
    /// Time.time of the last Fire. Since it starts at 0, the first shot is ready once the game
    /// clock passes info.interval.
    /// </summary>
    private float _lastFiredTime;

    /// <summary>
    /// _ropeLengthFactor is read each time a harpoon reports its rope length, so a change applies
    /// at once. _ropeVelocityFactor is applied only in Init, so it must be set before Init runs.
    /// </summary>
    private float _ropeLengthFactor = 1f;
    private float _ropeVelocityFactor = 1f;

    [SerializeField] internal SpriteRenderer gunLightSpriteRenderer;
    [SerializeField] internal SpriteRenderer gunLightCircleSpriteRenderer;
    /// <summary>
    /// Local positions and end scales for the light circle, one pair for harpoon shots and one for
    /// net shots; LightOn picks between them.
    /// </summary>
    private Vector3 _lightPivot_Harpoon = new Vector3(-3.4f, 0.5f, 0f);
    private Vector3 _lightPivot_NetGun = new Vector3(-4f, 0.73f, 0f);

    private Vector3 _lightSize_Harpoon = new Vector3(27f, 27f, 1f);
    private Vector3 _lightSize_NetGun = new Vector3(18f, 18f, 1f);

    protected Material _initialMaterial = null;

    public abstract float GetCurrentAccuracyRange();

    #region STATIC
    /// <summary>
    /// Returns a copy scaled by bonus = 1 + 0.25·(level − 1). Sharp grows by bonus and interval
    /// shrinks by it. Speed grows by bonus^1.3 times 0.8, so even level 1 gives ×0.8. Demand grows
    /// by bonus and is rounded to one decimal. Info is a struct passed by value, so the caller's
    /// value is unchanged. At level 3 the bonus is 1.5: sharp 10 becomes 15, interval 0.6 becomes
    /// 0.4, speed is multiplied by about 1.355, and demand 20 becomes 30.
    /// </summary>
    public static Info GetHarpoonInfo(Info info, int level)
    {
        float bonusFactor = 0.25f;

        float bonus = 1f + bonusFactor * (level - 1);
        
        info.sharp = info.sharp * bonus;
        info.interval = info.interval / bonus;
        info.speed = info.speed * (Mathf.Pow(bonus, 1.3f)) * 0.8f;
        info.demand = (float)System.Math.Round(info.demand * bonus, 1);
        return info;
    } 
    /// <summary>
    /// Each helper runs a unit Info through GetHarpoonInfo and reads one field, giving that level's
    /// multiplier. For example, GetSharpFactor(3) is 1.5, GetIntervalFactor(3) is about 0.667 and
    /// GetSpeedFactor(1) is 0.8.
    /// </summary>
    public static float GetSharpFactor(int level) => GetHarpoonInfo(new Info { sharp = 1f }, level).sharp;
    public static float GetIntervalFactor(int level) => GetHarpoonInfo(new Info { interval = 1f }, level).interval;
    public static float GetSpeedFactor(int level) => GetHarpoonInfo(new Info { speed = 1f }, level).speed;
    public static float GetRopeFactor(int level) => GetHarpoonInfo(new Info { rope = 1f }, level).rope;
    public static float GetDemandFactor(int level) => GetHarpoonInfo(new Info { demand = 1f }, level).demand;
    #endregion

    public void SetRopeLengthFactor(float factor) => _ropeLengthFactor = factor;

    /// <summary>
    /// Builds the harpoon pool. Each pivot gets one harpoon, parented under it with reset local
    /// transforms. Each harpoon is wired to pay gold on a catch and to follow rope-length updates,
    /// then registered in cachedHarpoon.
    /// </summary>
    public void Init()
    {
        if (!isMk2)
        {
            for (int i = 0; i < ropeShootPivots.Length; i++)
            {
                Harpoon harpoon = GameLoader.CreateHarpoon(info, info.demand);

                harpoon.gameObject
                    .ChangeParent(ropeShootPivots[i].transform)
                    .InitLocalTransformation();

                harpoon.visualTransform.ResetLocalTransformation();


                // Contact only arms the payout. Gold is earned when the caught object's collecting
                // animation completes, rounded to a whole amount, so a price of 12.5 pays 12.
                harpoon.OnContactFish = (catchObject) =>
                {
                    catchObject.OnCollectingAnimationComplete = () =>
                    {
                        Currency.Gold.Earn(Mathf.RoundToInt(catchObject.price));
                    };
                };
                // harpoon is declared inside the loop, so each closure refers to its own harpoon.
                harpoon.OnRopeLengthUpdated = (netLength) =>
                {
                    // Rocket harpoons keep their rope as it is and never switch the light from
                    // here.
                    if (harpoon.type == E.HarpoonType.Rocket) return;

                    harpoon.rope.SetRopeLength(netLength * _ropeLengthFactor);
                    
                    float ropeLength = harpoon.rope.mainLine.transform.localScale.x;
                    // The light comes on once the rope is stretched past 110% of its default
                    // length and goes off again below that; for a default of 2, the threshold is
                    // 2.2.
                    if (ropeLength > (harpoon.rope as HookRope).defaultRopeLength * 1.1f)
                        LightOn();
                    else
                        LightOff();
                };

                // Uses the stat speed times the _ropeVelocityFactor in effect now; later
                // SetRopeVelocityFactor calls do not reach these ropes.
                harpoon.rope.SetRopeVelocity(harpoon.info.speed * _ropeVelocityFactor);

                this.cachedHarpoon.Add(harpoon.gameObject.GetInstanceID(), harpoon);
            }
        }

        isInit = true;
    }

    public void SetRopeVelocityFactor(float v) => _ropeVelocityFactor = v;

    /// <summary>
    /// Returns this so calls can be chained. The idle and empty sprite methods read this container,
    /// so it must be set before either is called.
    /// </summary>
    public HarpoonGun SetHarpoonSpriteContainer(SpriteContainer harpoonSpriteContainer)
    {
        _harpoonSpriteContianer = harpoonSpriteContainer;
        bodySpriteRenderer.sprite = harpoonSpriteContainer.idleSprite;
        return this;
    }

    /// <summary>
    /// Shows the loaded state: the idle sprite and the default material, with only the first
    /// harpoon active and its rope hidden.
    /// </summary>
    public void SetToNetIdleSprite()
    {
        bodySpriteRenderer.sprite = _harpoonSpriteContianer.idleSprite;

        // In Mk2 mode, an unassigned default material is filled once from whatever the renderer
        // currently uses; after that the stored one is reused.
        if (isMk2)
            if (_defaultHarpoonGunMaterial == null)
                _defaultHarpoonGunMaterial = bodySpriteRenderer.material;

        bodySpriteRenderer.material = _defaultHarpoonGunMaterial;

        currentHarpoons[0].gameObject.ResetTransformation();
        currentHarpoons[0].gameObject.SetActive(true);
        currentHarpoons[0].rope.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the empty sprite and the harpoon material. Outside Mk2, it also resets every pivot's
    /// harpoon transform, activates the harpoon, hides its rope and clears its Rigidbody2D
    /// velocity.
    /// </summary>
    public void SetToNetEmptySprite()
    {
        bodySpriteRenderer.sprite = _harpoonSpriteContianer.emptySprite;

        if (isMk2)
            if (_harpoonMaterial == null)
                _harpoonMaterial = bodySpriteRenderer.material;
        bodySpriteRenderer.material = _harpoonMaterial;

        if (!isMk2)
            for (int i = 0; i < ropeShootPivots.Length; i++)
            {
                currentHarpoons[i].gameObject.ResetTransformation();
                currentHarpoons[i].rope.gameObject.SetActive(false);
                currentHarpoons[i].gameObject.SetActive(true);
                currentHarpoons[i].GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
    }

    /// <summary>
    /// The cooldown is checked first: with interval 0.5 and the last shot at 10.0, Ready stays
    /// false until Time.time reaches 10.5. Outside Mk2, every slot must also hold a harpoon, and
    /// the harpoon in each pivot's slot must be active.
    /// </summary>
    public bool Ready()
    {
        if(_lastFiredTime+info.interval > Time.time)
        {
            return false;
        }

        if (!isMk2)
        {
            for (int i = 0; i < currentHarpoons.Length; i++)
            {
                if (currentHarpoons[i] == null)
                    return false;
            }

            for (int i = 0; i < ropeShootPivots.Length; i++)
            {
                if (currentHarpoons[i].gameObject.activeSelf == false)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Mk2 mode goes by the cooldown alone. Otherwise every slot must hold a harpoon that reports
    /// isWaitInIdleTime, and an empty currentHarpoons counts as idle.
    /// </summary>
    public bool IdleNow()
    {
        if(isMk2)
            return _lastFiredTime + info.interval <= Time.time;

        for(int i=0; i<currentHarpoons.Length; i++)
        {
            if (currentHarpoons[i] == null) return false;
            if (currentHarpoons[i].isWaitInIdleTime == false) return false;
        }

        return true;
    }

    /// <summary>
    /// Vector2.Angle is unsigned (0 to 180), so a negative y flips the sign; for example, (0, −1)
    /// gives −90. The Mk2 branch makes the returned angle positive again.
    /// </summary>
    public float Fire(Vector2 targetDir)
    {
        var angle = Vector2.Angle(Vector2.right, targetDir);
        if(targetDir.y<0f)
        {
            angle *= -1f;
        }

        // Here targetDir is used as a world point. The harpoon is placed halfway between the gun
        // and the target, but kept at the gun's height when the target is nearer y = 0 than the
        // gun. For a gun at (0, −2) and a target at (4, −1), the midpoint is (2, −1.5), and since
        // 1 < 2 the y becomes −2.
        if(isMk2)
        {
            Vector2 diff = new Vector2(targetDir.x - transform.position.x, targetDir.y - transform.position.y);

            Vector3 pos = transform.position + (Vector3)diff / 2;

            if(Mathf.Abs(targetDir.y) < Mathf.Abs(transform.position.y))
                pos.y = transform.position.y;

            // Takes the first active Harpoon on this object or its children.
            Harpoon harpoon = GetComponentInChildren<Harpoon>();

            harpoon.VisualRotation = targetDir.x>0? Harpoon.Rotation.LEFT : Harpoon.Rotation.RIGHT;
            if(angle<0)
            {
                angle *= -1f;
            }
            harpoon.fireAngle = angle;
            harpoon.gameObject.transform.position = pos;
            harpoon.transform.position = pos;

            GameObject effectObj = ResourceManager.CreatePoolObject("HarpoonGunShootEffect");
            effectObj.transform.position = harpoon.transform.position;
        }
        else
        {
            // Chooses the pivot nearest targetDir; the strict comparison keeps the earlier pivot
            // on a tie.
            var pivotIdx = 0;
            float dist = Mathf.Infinity;
            foreach (var pivot in ropeShootPivots)
            {
                var d = (targetDir - (Vector2)pivot.position).magnitude;

                if (d < dist)
                {
                    dist = d;
                    pivotIdx = System.Array.IndexOf(ropeShootPivots, pivot);
                }
            }

            FireHarpoon(pivotIdx, angle);
        }

        // Recording the time starts the cooldown that Ready and IdleNow check. The season's shot
        // counter and the light flash follow every shot in either mode.
        _lastFiredTime = Time.time;
        ++GameLoader.CurrentSeason.shootingCount;

        LightOn(isMk2);

        return angle;
    }

    public void RopeCasting()
    {
        Debug.LogError("미구현. HarpoonGun.cs 도 좀 어떻게 수정해 주세요... ㅜㅜ");
    }

    public void SetParent(Transform parent) => myTransform.SetParent(parent);

    public float GetInterval() => info.interval;


    #region GARBAGE
    /// <summary>
    /// Takes an inactive pooled harpoon and stores it in the chosen pivot's slot. It then sizes and
    /// mirrors the harpoon, activates it with its rope and launches it at info.speed.
    /// </summary>
    private Harpoon FireHarpoon(int idx, float angle)
    {
        Harpoon harpoon = GetReadyHarpoon();
        currentHarpoons[idx] = harpoon;

        if (!isMk2)
            harpoon.gameObject.transform.localScale = GetHarpoonScale();

        // While the harpoon has no parent, its localScale is its world scale, so the flip below
        // acts in world terms. SetParent(parent) keeps the world transform by default when it
        // re-parents.
        Transform parent = harpoon.transform.parent;

        harpoon.transform.SetParent(null);

        // A negative x scale on the body means the gun is mirrored, so the harpoon's x is flipped
        // and its visual turned RIGHT to match.
        float nrColScale = bodySpriteRenderer.transform.localScale.x;
        if (nrColScale < 0f)
        {
            Vector3 scale = harpoon.transform.localScale;
            scale.x *= -1f;
            harpoon.transform.localScale = scale;
            harpoon.VisualRotation = Harpoon.Rotation.RIGHT;
        }

        if(isMk2)
            harpoon.fireAngle = angle;

        // Mk2 shots hide the rope; other shots show it.
        harpoon.rope.Visible = !isMk2;
        harpoon.gameObject.SetActive(true);
        harpoon.rope.gameObject.SetActive(true);
        harpoon.SetVelocity(info.speed);

        harpoon.transform.SetParent(parent);

        return harpoon;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an object that is not in the pool.
    /// </summary>
    protected Harpoon GetCachedHarpoon(GameObject obj) => cachedHarpoon[obj.GetInstanceID()];

    /// <summary>
    /// Prepares the next pooled harpoon: rope sprite and width from info, the pulling step effect
    /// and the pull sound with HarpoonType 0. It also adds a HookOnTheWater component if missing
    /// and sets up its colliders on every call.
    /// </summary>
    private Harpoon GetReadyHarpoon()
    {
        Harpoon harpoon = GetHarpoon(GetHarpoonScale());

        HookRope rope = harpoon.rope as HookRope;
        rope.mainLineRenderer.sprite = ResourceManager.GetSprite(info.rope_filename);
        rope.SetRopeSpriteWidth(info.rope_width);

        // GetCachedHarpoon must find the harpoon that GetHarpoon returned, so an override of
        // GetHarpoon has to hand out pooled objects.
        rope.PullingStepEffect(GetCachedHarpoon(harpoon.gameObject));

        rope.SetSoundOption(E.EffectSoundType.GUN_PULL_ROPE, parameter: new(name: "HarpoonType", 0f) );

        harpoon.gameObject.AddComponentIfMiss<HookOnTheWater>().SetupColliders();

        return harpoon;
    }
    #endregion

    /// <summary>
    /// Width is 1.6 times height, and both scale with sharp. The result is shrunk by 0.4, then by a
    /// further factor for ids 201 to 204, and the z axis shrinks too. For sharp 2 and id 202: (3.2,
    /// 2, 1) × 0.4 × 0.3 = (0.384, 0.24, 0.12).
    /// </summary>
    private Vector3 GetHarpoonScale()
    {
        Vector3 scale = new Vector3(info.sharp * 1.6f, info.sharp, 1f);
        scale *= 0.4f;
        switch (info.id)
        {
            case 201:
                scale *= 0.25f;
                break;
            case 202:
                scale *= 0.3f;
                break;
            case 203:
                scale *= 0.35f;
                break;
            case 204:
                scale *= 0.4f;
                break;
        }

        return scale;
    }

    /// <summary>
    /// Returns the first pooled harpoon whose GameObject is inactive, in dictionary order. If all
    /// are active, the assert fires and null is returned.
    /// </summary>
    protected virtual Harpoon GetHarpoon(Vector3 scale)
    {
        foreach (var harpoon in cachedHarpoon.Values)
        {
            if (!harpoon.gameObject.activeSelf)
                return harpoon;
        }
        Debug.Assert(false);
        return null;
    }

    /// <summary>
    /// Runs two scheduled steps. At once, the circle moves to the net or harpoon pivot, grows from
    /// zero to its size over GetLightOnTime and turns white. At 0.15 s, the main light becomes
    /// opaque white if it is already partly visible, and the circle fades over 0.3 s. With the
    /// default 0.1 s growth, the circle reaches full size before it starts to fade.
    /// </summary>
    public void LightOn(bool isNet = false)
    {
        HandyRoutine.SetTimeout(0f, () =>
        {
            if (isNet)
            {
                gunLightCircleSpriteRenderer.transform.localPosition = _lightPivot_NetGun;
                gunLightCircleSpriteRenderer.transform.DOScale(_lightSize_NetGun, GetLightOnTime()).From(Vector3.zero);
            }
            else
            {
                gunLightCircleSpriteRenderer.transform.localPosition = _lightPivot_Harpoon;
                gunLightCircleSpriteRenderer.transform.DOScale(_lightSize_Harpoon, GetLightOnTime()).From(Vector3.zero);
            }

            gunLightCircleSpriteRenderer.color = Color.white;
        });

        HandyRoutine.SetTimeout(0.15f, () =>
        {
            if (gunLightSpriteRenderer.color.a > 0f)
                gunLightSpriteRenderer.color = Color.white;
            MyUtill.MoveAlphaZero(gunLightCircleSpriteRenderer, 0.3f);
        });

    }
    /// <summary>
    /// Subclasses can change how long the circle takes to grow.
    /// </summary>
    protected virtual float GetLightOnTime() => 0.1f;
    /// <summary>
    /// Fades only the main light, starting 0.1 s later and taking 0.3 s; the circle is left to
    /// LightOn's own fade.
    /// </summary>
    public void LightOff()
    {
        HandyRoutine.SetTimeout(0.1f, () => MyUtill.MoveAlphaZero(gunLightSpriteRenderer, 0.3f));
    }

    private void OnValidate()
    {
    }

    public abstract Vector2 GetRealTargetDir(Vector2 aimedDir);

    public virtual void SetVisible(bool show) => bodySpriteRenderer.enabled = show;

    public virtual void OnFire() { }

    /// <summary>
    /// A harpoon upgrade row of one grade; the number columns are kept as text.
    /// </summary>
    [SQLite.Table("HarpoonNeedTable")]
    public class NeedInfo
    {
        public int grade;
        public string sprite;
        public string number;
    }

    public class LevelInfo
    {
        public int power;
        public int speed;
        public float critical;

        public LevelInfo(int _power, int _speed)
        {
            power = _power;
            speed = _speed;
        }
    }

    public class ConsumableItem
    {
        /// <summary>
        /// Inside ConsumableItem, the name LevelInfo resolves to ConsumableItem.LevelInfo, so this
        /// list holds consumable levels, not harpoon LevelInfo.
        /// </summary>
        public class Info
        {
            public int id;
            public int level;
            public float rate;
            public float duration;
            public float effectValue;
            public List<LevelInfo> list = new List<LevelInfo>();
        }

        public class LevelInfo
        {
            public float activeRate;
            public float duration;
            public float effectValue;
        }
    }

    /// <summary>
    /// Filled by the long Init overload from info.rope.
    /// </summary>
    public float maxRope;

    /// <summary>
    /// Sets the gun up from store stats (as the store's graph does to read the rope it reaches).
    /// </summary>
    public void Init(float fishingPower, int multiCatchCount, float hookDelay, float multiCatchTime, E.ZoneType zone, int price, object owner, float ropeFactor, int level, int costume, int skin, object onFire, int maxSingleCatch, E.HarpoonType type, object onInit)
    {
        // Copies store stats into the fields the Info aliases read, such as fishingPower into
        // sharp and multiCatchCount into grade, without building harpoons. maxRope uses info.rope
        // and _ropeLengthFactor as they stand at this call, so rope 10 with factor 1.5 gives 15.
        info.sharp = fishingPower;
        info.grade = multiCatchCount;
        info.speed = hookDelay;
        info.interval = multiCatchTime;
        info.point = maxSingleCatch;
        info.type = type;
        maxRope = info.rope * _ropeLengthFactor;
    }
}
