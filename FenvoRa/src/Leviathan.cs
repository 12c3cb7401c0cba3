/*
 * Runs a multi-part boss snake whose first part is the head and whose later parts are laid out
 * behind it. Two state machines, one for overall behaviour and one for movement, advance each
 * frame. Movement comes from DOTween tweens on the head, kept in _pathTween so each new move or
 * KillPath can stop the last one. LateUpdate and FixedUpdate then place the body along a
 * direction. Each part's death goes through OnPartDead, which can restart the skill AI, slow the
 * boss, switch to the last pattern, or end the battle through Dead. Dead's delayed callbacks run
 * the death action and then the OnDead event.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

public class Leviathan : MonoBehaviour
{
    [SerializeField]
    private List<LeviathanPart> _parts;
    [SerializeField]
    private SnakeConnecter _snakeConnecter;
    [SerializeField]
    private List<LeviathanFaceSpriteSet> _spriteSets;
    [SerializeField]
    private LeviathanSkillAi _ai;
    [SerializeField]
    private ParticleSystem _partDeadParticle;
    [SerializeField]
    private ParticleSystem _lightningParticle;
    [SerializeField]
    private ParticleSystem _steadyEmitParticle;

    /// <summary>
    /// Read by LateUpdate only while _lookState is Position; SetLookPosition sets both together.
    /// </summary>
    private Vector3 _lookPosition;
    private LookState _lookState;

    private Dictionary<Emotion, Sprite> _faceSpriteDict;

    private StateMachine<Leviathan> _stateMachine;
    private StateMachine<Leviathan> _moveStateMachine;

    /// <summary>
    /// Head world position from the previous Update, used to derive _currDirection.
    /// </summary>
    private Vector3 _prevPos;
    private Vector3 _currDirection;

    private NyantlantisBackground _background;

    /// <summary>
    /// Holds only the latest main path tween; MoveY, MovePath and KillPath kill it before anything
    /// else.
    /// </summary>
    private Tween _pathTween;

    private Emotion _currEmotion = Emotion.idle;

    private ClickDistortPanel _distortPanel;

    /// <summary>
    /// Replaced in Start by the speed from the fish data, so 4 only holds before Start runs.
    /// </summary>
    private float _defaultSpeed = 4;
    /// <summary>
    /// Update clamps this to 0.3..1, so repeated cuts stop at 0.3.
    /// </summary>
    private float _speedFactor = 1;

    private Action _onDead;

    /// <summary>
    /// Pending restore of the current face after a temporary emotion; it is cancelled whenever the
    /// face changes again.
    /// </summary>
    private Coroutine _waitAndSetHeadSpriteRoutine;

    private LeviathanPart Head => _parts[0];
    private LeviathanPart Tail => _parts[^1];
    /// <summary>
    /// Built from the screen bottom plus 2 and the screen X range trimmed by 0.2 on the left and
    /// 0.7 on the right.
    /// </summary>
    public Bound Bound => new Bound(R.S.Camera.ScreenRange().Y.Min + 2, new FloatRange( R.S.Camera.ScreenRange().X.Min + 0.2f, R.S.Camera.ScreenRange().X.Max - 0.7f));
    /// <summary>
    /// Same X range as Bound, but starts at the screen bottom itself.
    /// </summary>
    public Bound AttackableBound => new Bound(R.S.Camera.ScreenRange().Y.Min, new FloatRange(R.S.Camera.ScreenRange().X.Min + 0.2f, R.S.Camera.ScreenRange().X.Max - 0.7f));
    public NyantlantisBackground Background => _background;

    private void Awake()
    {
        _stateMachine = StateMachine<Leviathan>.Create(this);
        _moveStateMachine = StateMachine<Leviathan>.Create(this);

        // Replaces the serialized reference with the child component, so a child LeviathanSkillAi
        // must exist.
        _ai = GetComponentInChildren<LeviathanSkillAi>();
        _ai.SetOwner(this);

        _distortPanel = GameObject.Find("UI_Back_test").GetComponent<ClickDistortPanel>();
        _distortPanel.target.intensity = 2.5f;

        // Row 0 of the fish data at LEVIATHAN_ID supplies the hp; Start reads its speed from the
        // same entry.
        var leviathanInfo = DataManager.instance.allFishDatas[0][NyantlantisController.LEVIATHAN_ID];

        foreach( var part in _parts )
        {
            ( part as LeviathanBody )?.Init( leviathanInfo.hp );
            part.SetOwner( this );
            // foreach gives each iteration its own variable, so each handler reports its own part.
            part.dead += () => OnPartDead( part );
        }

        _snakeConnecter.SetOwner( this );

        // ToDictionary throws if two sets share an emotion, and only normalSprite goes into the
        // map.
        _faceSpriteDict = _spriteSets.ToDictionary(set => set.emotion, set => set.normalSprite);

        // Default death action, kept unless SetOnDead replaces it. The flag array has six slots,
        // so DeathCount must be 0..5.
        _onDead = () =>
        {
            Destroy(this.gameObject);
            bool[] checkBossAchievements = new bool[] { false, false, false, false, false, false};
            checkBossAchievements[R.S.MissionManager.DeathCount] = true;
            LCSDKMgr.Instance.unlockAchievement_Boss(checkBossAchievements);
        };
    }

    private void Start()
    {
        SetState( LeviathanState.sleep );

        // Seeds the previous position so the first Update computes a direction from real movement.
        _prevPos = Head.transform.position;

        _defaultSpeed = DataManager.instance.allFishDatas[0][NyantlantisController.LEVIATHAN_ID].speed;
    }

    private void Update()
    {
        _stateMachine.UpdateState();
        _moveStateMachine.UpdateState();
        // A head that did not move gives a zero vector, since normalizing zero yields zero.
        _currDirection = ( Head.transform.position - _prevPos ).normalized;
        _prevPos = Head.transform.position;
        _speedFactor = Mathf.Clamp(_speedFactor, 0.3f, 1);
    }

    private void OnPartDead( LeviathanPart part )
    {
        // Logs the eaten part by fish type, with its 2D position and a rotation built from its z
        // angle.
        BattleLogManager.Eat((uint)UI.Fish2D.GetFishType(part.name), new Vector2(part.transform.position.x, part.transform.position.y), Quaternion.AngleAxis(part.transform.localEulerAngles.z, Vector3.forward));

        if( part == Head )
        {
            OnHitHead();
        }
        else if( part == Tail)
        {
            // Death is checked only when the tail dies; any other body part dying last does not
            // end the battle here.
            if( AllBodyPartsDead() )
            {
                Dead();
            }
        }

        // While the AI reports a pattern count of 3, every part death stops it, replays the
        // particle spread and restarts the last pattern.
        if (_ai.PatternCount == 3)
        {
            _ai.StopAll();
            SpreadParticles();
            StartLastPattern();
        }

        // Each Node_3 or Node_4 death cuts speed by 0.3 and raises the skill rate by 0.3. From 1
        // this gives 0.7, then 0.4, then 0.1, which Update clamps to 0.3.
        if ((part.name == "Node_3" || part.name == "Node_4") && ShouldStartLastPattern()) {
            ReduceSpeedFactor(0.3f);
            StopMoveAndStartLastPatternAfterEatSomeArea();
        }

        if(part == Head)
		{
            SetEmotion(Leviathan.Emotion.death);

            // One effect appears 2.5 units left of the head and one 1 unit above the centre of
            // Bound.
            R.S.Pool.SpawnVfx("VFX_EatBoss", Head.transform.position + new Vector3(-2.5f, 0, 0));
            R.S.Pool.SpawnVfx("VFX_EatBoss_1", Bound.bounds.center + new Vector3(0, 1, 0));
		}
    }

    public void SetOnDead( Action action )
    {
        // Replaces the Awake default, so the destroy and the achievement unlock no longer run at
        // death.
        _onDead = action;
    }

    /// <summary>
    /// True if any part that reports dead is named Node_3 or Node_4.
    /// </summary>
    private bool ShouldStartLastPattern() {
        foreach (var part in _parts.Where(part => part.IsDead())) {
            if (part.name == "Node_3" || part.name == "Node_4") {
                return true;
            }
        }

        return false;
    }

    private void ReduceSpeedFactor(float amount) {
        _speedFactor -= amount;
        IncreaseSkillRate(amount);
    }

    private void IncreaseSkillRate(float amount) {
        _ai.IncreaseSkillRate(amount);
    }

    public void SetBackground( NyantlantisBackground background )
    {
        _background = background;
    }

    public void SetZ(float value) {
        foreach (var part in _parts) {
            part.SetZ( value );
        }
    }

    /// <summary>
    /// Returns true when the head moved toward positive x in the last Update.
    /// </summary>
    public bool MovingLeft() => _currDirection.x > 0;

    public void SetYToRightToLeft() {
        transform.position = new Vector3(transform.position.x, 
            Bound.bounds.max.y, transform.position.z);
    }

    public void SetYToLeftToRight() {
        transform.position = new Vector3(transform.position.x, 
            Bound.bounds.min.y, transform.position.z);
    }

    public Vector3 GetHeadPosition() => _parts[0].transform.position;

    /// <summary>
    /// When maintainZPos is set, the head's world z is copied into a value that is then written as
    /// a local position.
    /// </summary>
    public void SetHeadPosition( Vector3 pos, bool maintainZPos = true )
    {
        if( maintainZPos )
        {
            pos.z = _parts[0].transform.position.z;
        }

        _parts[0].transform.localPosition = pos;
    }

    public void SetLookPosition( Vector3 lookPosition )
    {
        _lookPosition = lookPosition;
        _lookState = LookState.Position;
    }

    public void SetToLookForward()
        => _lookState = LookState.Forward;

    /// <summary>
    /// Stops the AI and plays a tween of about 10 s. First 2 s move every part's local x and shrink
    /// to 0.8. Then the head's y dips 1.5 and returns (two 2 s yoyo loops), 2 s to start.y, and 2 s
    /// back in x while scaling to 1. The AI then resumes at the next skill.
    /// </summary>
    public void UseSkill( int skillIndex )
    {
        _ai.StopAll();

        // A world position, used below as the target for local moves.
        var start = _parts[0].transform.position;
        var dipTarget = start + Vector3.down * 1.5f;

        var sequence = DOTween.Sequence();
        sequence.Join(_parts[0].transform.DOLocalMoveX(dipTarget.x, 2.0f).SetEase(Ease.OutSine));
        sequence.Join(transform.DOScale(0.8f, 2.0f).SetEase(Ease.OutSine));

        for( int i = 1; i < _parts.Count; i++ )
        {
            sequence.Join( _parts[i].transform.DOLocalMoveX( dipTarget.x, 2.0f ).SetEase( Ease.OutSine ) );
        }

        sequence.Append(
                _parts[0].transform.DOLocalMoveY(dipTarget.y, 2.0f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutSine));
                
        sequence.Append(
            _parts[0].transform.DOLocalMoveY(start.y, 2.0f).SetEase(Ease.InOutSine));

        sequence.Append(_parts[0].transform.DOLocalMoveX(start.x, 2.0f).SetEase(Ease.InSine));
        sequence.Join(transform.DOScale(1.0f, 2.0f).SetEase(Ease.InSine));

        for (int i = 1; i < _parts.Count; i++)
        {
            sequence.Join(_parts[i].transform.DOLocalMoveX(start.x, 2.0f).SetEase(Ease.InSine));
        }

        sequence.onComplete += () =>
        {
            _ai.StartFromIndex(skillIndex + 1);
        };

        sequence.Play();
    }

    public void StartSkillAi() => _ai.StartAi();

    public void StopSkillAi() => _ai.StopAll();

    public void ShowLightningParticle()
        => _lightningParticle.gameObject.SetActive( true );

    public void HideLightningParticle()
        => _lightningParticle.gameObject.SetActive( false );

    public bool OnLeft() => transform.localEulerAngles.z < 180f;

    public void SetAsSleep()
    {
        _stateMachine.ChangeState(LeviathanState.sleep);
    }

    public void StopMove()
    {
        _moveStateMachine.ChangeState(LeviathanMoveState.nothing);
    }

    public void SetCollider( bool value )
    {
        foreach( var part in _parts )
        {
            part.SetCollider( value );
        }
    }

    /// <summary>
    /// Every later part is placed at the head's position minus dir times that part's own length.
    /// dir is not normalized, so its length scales every offset.
    /// </summary>
    public void ForceAlignToDireciton( Vector3 dir )
    {
        Vector3 prevPos = _parts[0].transform.position;
        for( int i = 1; i < _parts.Count; i++ )
        {
            _parts[i].SetPositionAndFixedAngle( prevPos - dir * _parts[i].GetLength() );
        }
    }

    /// <summary>
    /// Swings the head's local y forever between its current y and amount lower. With amount 2 from
    /// y 5, it goes to 3 and back, each leg taking time seconds.
    /// </summary>
    public Tween MoveY(float amount, float time) {
        _pathTween?.Kill();
        SetLookModeToPassive();
        var point = _parts[0].transform.position;
        var endPoint = point + Vector3.down * amount;
        _pathTween = _parts[0].transform.DOLocalMoveY(endPoint.y, time)
                              .SetLoops(-1, LoopType.Yoyo)
                              .SetEase(Ease.InOutSine)
                              .OnStepComplete(() =>
                              {
                                  var part0 = _parts[0];
                                  // Lerp with t = 1 returns endPoint, so each leg ends with the
                                  // head snapped to that point before the body is realigned.
                                  part0.transform.localPosition = Vector3.Lerp(part0.transform.localPosition, endPoint, 1f);
                                  ForceAlignToDireciton(_parts[1].transform.position - part0.transform.position);
                              });
        return _pathTween;
    }

    /// <summary>
    /// With relative set, each point is offset by the head's current local position.
    /// forceStartPosition first puts the head on the first point.
    /// </summary>
    public Tween MovePath(List<Vector3> path, float defaultTime, bool forceStartPosition = false, bool relative = false)
    {
        _pathTween?.Kill();
        Vector3[] points = new Vector3[path.Count];

        for (int i = 0; i < points.Length; i++) {
            points[i] = relative ? _parts[0].transform.localPosition + path[i] : path[i];
        }

        if (forceStartPosition) {
            _parts[0].transform.localPosition = points[0];
        }

        var firstPos = _parts[0].transform.localPosition;
        // The main path waits for the approach, if one runs.
        float approachTime = 0f;

        // Compares the raw first path entry, not the offset point, with the head. A gap of 5 units
        // gives an approach of 6 s, and the main path is delayed by that much.
        if (path[0] != firstPos) {
            float dist = (_parts[0].transform.localPosition - path[0]).magnitude;
            approachTime = dist * 1.2f;
            Debug.Log($"time : {dist * 1.2f}");
            // This approach tween is not kept in _pathTween.
            _parts[0].transform.DOLocalPath(points, dist * 1.2f).SetEase(Ease.Linear);
        }
        _pathTween = _parts[0].transform.DOLocalPath(points, defaultTime, PathType.CatmullRom).SetEase(Ease.Linear).SetDelay(approachTime);
        // Lays the body out behind the head on every step of the main path.
        _pathTween.onUpdate += () => {
            ForceAlignToDireciton(_parts[1].transform.position - _parts[0].transform.position);
        };
        // After one pass a fresh looping tween replaces it and is kept in _pathTween, so Kill in
        // the next call stops the loop.
        _pathTween.onComplete += () => {
            Tween tween = _parts[0].transform.DOLocalPath(points, defaultTime, PathType.CatmullRom).SetEase(Ease.Linear);
            _pathTween = tween;
            tween.onUpdate += () => {
                ForceAlignToDireciton(_parts[1].transform.position - _parts[0].transform.position);
            };
            tween.SetLoops(-1, LoopType.Restart);
        };
        return _pathTween;
    }

    /// <summary>
    /// Pauses skills for 2 s, moves any BossPlatform back into place, then starts the AI again.
    /// </summary>
    private void OnHitHead()
    {
        StopSkillAi();

        HandyRoutine.S.Wait(2.0f, () =>
        {
            var platform = FindObjectOfType<BossPlatform>();

            if( platform != null )
            {
                platform.ReenterPosition();
            }

            StartSkillAi();
        });
    }

    /// <summary>
    /// Runs in steps. At once, the spotlight goes dark and the death particles stop. At 0.2 s come
    /// the death face, win, event and connecter death. At 1.5 s come the score log and reward
    /// spawn. At 3.2 s come the death action, then OnDead.
    /// </summary>
    private void Dead()
    {
        Camera.main.GetComponent<ProbabilitySpotLight>().SetIntensity(0);
        _partDeadParticle.Stop();
        HandyRoutine.S.Wait( 0.2f, () =>
        {
            SetEmotion(Leviathan.Emotion.death);
            _lightningParticle.gameObject.SetActive( true );
            StopMove();

            _ai.StopAll();

            BattleResult.Win();
            LCSDKMgr.Instance.eventPost("Event_DeathBoss", LCSDKMgr.Instance.getUserID());
            _snakeConnecter.Dead();

            HandyRoutine.S.Wait( 1.3f, () => {
                // Score is head x times y truncated to an int, times 25; head at (2.5, 3) gives 7
                // * 25 = 175.
                BattleLogManager.Eat((int)( _parts[0].transform.position.x * _parts[0].transform.position.y )* 25 );
                // Spawns the pool key made from 200001 plus the mission's rewardFish.
                R.S.Pool.Spawn($"{( 200001 + R.S.MissionManager.BattleMission.rewardFish )}");
                _partDeadParticle.Stop();
                _partDeadParticle.Clear();
                             } );

            HandyRoutine.S.Wait( 3.0f, () =>
            {
                _onDead();
                OnDead?.Invoke();
            } );

            HandyRoutine.S.Wait( 3.0f, () => {
                             _partDeadParticle.transform.parent.gameObject.SetActive( false );
                             } );
        } );
    }

    private bool AllBodyPartsDead()
        => _snakeConnecter.AllBodyPartsDead();

    public void SetHeadDead()
        => Head.SetAsDead();

    public void SpreadParticles()
        => StartCoroutine( SpreadParticlesRoutine() );

    /// <summary>
    /// Silences every part's trail by setting its particle cap to 0, and lets the steady emitter
    /// hold up to 100.
    /// </summary>
    public void PlaySteadyEmitParticles() {
        _steadyEmitParticle.gameObject.SetActive(true);
        foreach (var part in _parts) {
            var main = part.TrailParticle.main;
            main.maxParticles = 0;
        }
        var steadyMain = _steadyEmitParticle.main;
        steadyMain.maxParticles = 100;
    }

    /// <summary>
    /// Plays the death burst unless it has passed 7 s, in which case it rewinds to 7. Parts are
    /// then drained in order.
    /// </summary>
    IEnumerator SpreadParticlesRoutine()
    {
        if (_partDeadParticle.time < 7)
        {
            _partDeadParticle.Play();
        }
        else
        {
            _partDeadParticle.time = 7;
        }

        bool loop = true;
        float speed = 6;
        foreach (var part in _parts)
        {
            var main = part.TrailParticle.main;
            main.startLifetime = 1f;
            main.startSpeed = speed;
            loop = true;
            while (loop) {
                // Each 0.02 s step drops the cap by 8 and the loop ends once it is 16 or less. A
                // cap of 100 takes 11 steps (about 0.22 s) and ends at 12 before being zeroed.
                // Speed falls 0.2 per step to a floor of 0.8 and carries over to the next part.
                main.maxParticles = Mathf.Clamp(main.maxParticles - 8, 0, int.MaxValue);
                loop = main.maxParticles > 16;
                Debug.Log(main.maxParticles);
                speed = Mathf.Clamp(speed - 0.2f, 0.8f, 6f);
                main.startSpeed = speed;

                yield return new WaitForSeconds(0.02f);
            }
            main.maxParticles = 0;
        }
        // The steady emitter is drained the same way, and the death particles are then stopped,
        // cleared and capped at 0.
        loop = true;
        _steadyEmitParticle.Play();
        while (loop) {
            var steadyMain = _steadyEmitParticle.main;
            steadyMain.maxParticles = Mathf.Clamp(steadyMain.maxParticles - 8, 0, int.MaxValue);
            loop = steadyMain.maxParticles > 16;
            yield return new WaitForSeconds(0.02f);
        }

        _partDeadParticle.Stop();
        _partDeadParticle.Clear();
        var psMain = _partDeadParticle.main;
        psMain.maxParticles = 0;
    }

    /// <summary>
    /// A call with the current emotion does nothing. In edit mode, the face is set directly with no
    /// coroutines.
    /// </summary>
    public void SetEmotion(Emotion emotion, bool temporary = false)
    {
        if( _currEmotion == emotion )
        {
            return;
        }

        if( !Application.isPlaying )
        {
            _currEmotion = emotion;
            _parts[0].SetSprite(_faceSpriteDict[emotion]);
            return;
        }

        // A temporary emotion changes only the sprite, with skillReady showing the skill face.
        // _currEmotion is left as is, and its sprite comes back after 1 s.
        if (temporary) {
            Sprite sprite = null;
            try
            {
                sprite = _faceSpriteDict[emotion];
            }
            catch
            {
                Debug.LogError($"Please match {emotion} sprite!");
            }
            if(emotion == Emotion.skillReady)
            {
                _parts[0].SetSprite(_faceSpriteDict[Emotion.skill]);
            }
            else
                _parts[0].SetSprite(_faceSpriteDict[emotion]);
            if (_waitAndSetHeadSpriteRoutine != null)
                StopCoroutine(_waitAndSetHeadSpriteRoutine);
            _waitAndSetHeadSpriteRoutine = StartCoroutine(WaitAndSetToCurrEmotionSprite(1.0f));
            return;
        }

        // skillReady is stored as skill, and any pending temporary restore is cancelled.
        _currEmotion = emotion;
        if (emotion == Emotion.skillReady)
        {
            _currEmotion = Emotion.skill;
        }
        _parts[0].SetSprite(_faceSpriteDict[_currEmotion]);

        if (_waitAndSetHeadSpriteRoutine != null)
            StopCoroutine(_waitAndSetHeadSpriteRoutine);
    }

    [Serializable]
    private struct LeviathanFaceSpriteSet
    {
        public Emotion emotion;
        public Sprite  normalSprite;
        public Sprite  damagedSprite;
    }

    public enum Emotion
    {
        idle,
        death,
        damaged,
        skillReady,
        skill,
        skillEnd,
        sleep,
    }

    public float Speed => _defaultSpeed;

    /// <summary>
    /// The restore is skipped while the current emotion is sleep.
    /// </summary>
    IEnumerator WaitAndSetToCurrEmotionSprite(float delay)
    {
        yield return new WaitForSeconds(delay);
        if(_currEmotion != Emotion.sleep)
            _parts[0].SetSprite(_faceSpriteDict[_currEmotion]);
    }

    public void SetScale(Vector3 scale)
    {
        ProbabilitySpotLight spotLight = Camera.main.GetComponent<ProbabilitySpotLight>();
        if (spotLight != null)
        {
            spotLight.SetAidx(1);
            // Exact float test: a scale x of 0.8 turns the spotlight off, and any other value sets
            // it to 3.
            spotLight.SetIntensity((scale.x - 0.8f) == 0 ? 0 : 3);
        }

        // Only the head is resized; the root scale is untouched.
        _parts[0].AdjustSize(scale);
    }
    
    /// <summary>
    /// The shrink to 0.8 is immediate, and the tween grows back to 1 over 2 s. Its OnStart sets the
    /// face, spotlight and head size, and switches the state to moveLeft.
    /// </summary>
    public void StartBossBattle() {
        transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Vector3 toScale = new Vector3(1f, 1, 1);
        transform.DOScale(toScale, 2).OnStart(() =>
        {
            SetEmotion(Emotion.damaged);
            ProbabilitySpotLight spotLight = Camera.main.GetComponent<ProbabilitySpotLight>();
            if(spotLight != null )
            {
                spotLight.SetAidx(0);
                spotLight.SetIntensity(3);
            }

            _parts[0].AdjustSize(toScale);
            _stateMachine.ChangeState(LeviathanState.moveLeft);
        });
    }

    internal void SetState( FsmState<Leviathan> state )
    {
        _stateMachine.ChangeState( state );
    }

    internal void SetMoveState( FsmState<Leviathan> state )
    {
        _moveStateMachine.ChangeState( state );
    }

    /// <summary>
    /// Tests the root position, not the head, against both screen ranges.
    /// </summary>
    internal bool InBound()
    {
        return R.S.Camera.ScreenRange().Y.Contains( transform.position.y )
            && R.S.Camera.ScreenRange().X.Contains( transform.position.x );
    }

    /// <summary>
    /// Runs lazily, so eels spawn only as the caller enumerates. Right of screen centre it starts
    /// at the head and steps backward with wrap: 0, 4, 3, 2, 1 for five parts. Otherwise it starts
    /// at the tail and wraps forward: 4, 0, 1, 2, 3.
    /// </summary>
    internal IEnumerable<ElectircEel> SummonEels( int summonCount )
    {
        int idx = 0;

        bool targetIsLeft = transform.position.x - R.S.Camera.ScreenRange().X.GetPercentage( 0.5f ) > 0;

        int addSign = -1;
        if( targetIsLeft == false )
        {
            idx = _parts.Count - 1;
            addSign = 1;
        }

        for( int i = default; i < summonCount; ++i )
        {
            Vector3 pos = _parts[idx].transform.position;
            // Puts each eel one unit in front of the camera's z.
            pos.z = R.S.Camera.transform.position.z + 1;

            var eel = R.S.Pool.Spawn<ElectircEel>(ElectircEel.SpawnKey, pos);

            if( eel == null )
            {
                // A failed spawn yields null, keeps the same part and still uses up one of
                // summonCount.
                yield return null;
                continue;                
            }

            eel.InitializeProjectile( R.S.Camera.transform.position, _parts[idx] );

            int nextIdx = idx + addSign;
            idx = ( nextIdx + _parts.Count ) % _parts.Count;

            yield return eel;
        }
    }

    public bool InLeft()
        => transform.position.x < R.S.Camera.ScreenRange().X.GetPercentage( 0.5f );

    public void SetLookModeToPassive()
        => _lookState = LookState.Passive;

    public void SetLookDirection( Vector3 lookVector )
        => transform.right = lookVector;

    /// <summary>
    /// In Position mode the body lines up toward the look point. In Forward mode it uses a leftward
    /// vector whose length is speed times frame time. Passive leaves the layout to other code.
    /// </summary>
    private void LateUpdate()
    {
        switch( _lookState )
        {
            case LookState.Position:
                {
                    var dir = _lookPosition - _parts[0].transform.position;

                    _parts[0].AlignToRight( dir );
                    ForceAlignToDireciton( dir );
                    break;
                }
            case LookState.Forward:
                {
                    var dir = _defaultSpeed * Time.deltaTime * Vector3.left;

                    _parts[0].AlignToRight( dir );
                    ForceAlignToDireciton( dir );
                    break;
                }
            case LookState.Passive:
                {
                    break;
                }
        }

        // Keeps only the z rotation, clearing any x or y tilt.
        Vector3 euler = new Vector3( 0, 0, transform.localEulerAngles.z );
        transform.localEulerAngles = euler;
    }

    private enum LookState
    {
        Position,
        Forward,
        Passive,
    }

    /// <summary>
    /// transform.right is a unit vector, so each part sits exactly its own length behind the head.
    /// LateUpdate runs later in the frame and can override this.
    /// </summary>
    private void FixedUpdate()
    {
        ForceAlignToDireciton( transform.right );
    }

    private void StartLastPattern() {
        LCSDKMgr.Instance.eventPost("Event_BossStage3", LCSDKMgr.Instance.getUserID());
        _moveStateMachine.ChangeState( LeviathanMoveState.toLeft );
        _ai.IncreaseSkillRate(0.3f);
        // Also raises the skill rate by 0.3 and starts the AI at pattern 3, while the move state
        // heads left.
        _ai.PatternStartAt(3);
    }

    private void StopMoveAndStartLastPatternAfterEatSomeArea() {
        SetEmotion(Emotion.skillEnd);
        ProbabilitySpotLight spotLight = Camera.main.GetComponent<ProbabilitySpotLight>();
        // Lights the spotlight only while DeathCount is below 5; skills and movement stop in every
        // case.
        if (spotLight != null && R.S.MissionManager.DeathCount < 5)
        {
            spotLight.SetAidx(1);
            spotLight.SetIntensity(3);
        }
        StopSkillAi();
        StopMove();
        
        LCSDKMgr.Instance.eventPost("Event_EscapeBoss", LCSDKMgr.Instance.getUserID());
    }

    public LeviathanSkillAi SkillAi => _ai;

    /// <summary>
    /// Called after the death action, once the beaten boss is gone.
    /// </summary>
    public event Action OnDead;

    public SnakeBody GetHeadBone() => Head.GetComponent<SnakeBody>();

    /// <summary>
    /// The body is laid out by the snake chain alone: no look, no movement of its own.
    /// </summary>
    public void SetSnakeWhitOutMove()
    {
        StopMove();
        SetLookModeToPassive();
    }

    public void SetSnakeWithOutForceAlign()
        => SetLookModeToPassive();

    /// <summary>
    /// Delegates entirely to the snake connecter.
    /// </summary>
    public void ForceAlign( float ratio = 1f )
        => _snakeConnecter.ForceAlign();

    /// <summary>
    /// The woken boss opens its eyes (idle face); closed, it sleeps.
    /// </summary>
    public void SetDeadSight( bool value )
        => SetEmotion( value ? Emotion.idle : Emotion.sleep );

    /// <summary>
    /// Set to true the boss battle starts; set to false it stops moving.
    /// </summary>
    public bool IsMoving
    {
        get => _moving;
        // Runs on every assignment, even with an unchanged value, so setting true again restarts
        // the entry scale tween.
        set
        {
            _moving = value;
            if( value )
                StartBossBattle();
            else
                StopMove();
        }
    }

    private bool _moving;

    internal void KillPath()
        => _pathTween?.Kill();
}
