/*
 * Animates a net shot and its pull. Shoot fans five rope pivots out from the first pivot toward a
 * target. Until the net hits something, Update keeps the collision checker under pivot 2 and the
 * ropes unpulled. Pull starts a coroutine that tightens the ropes while the mouse button is held,
 * for at most 5 seconds or until the checker reports a hit. It then hides the checker, plays an
 * explosion and schedules a bubble effect. GetPoints builds an outline of offset collider points
 * around firePoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class NetObject : MonoBehaviour
{
    public Transform myTransform;
    public Transform[] colliderPoints;

    Vector2[] firePoints;
    Vector2[] pullPoints;

    public List<NetPoint> netPointList;

    public EdgeCollider2D collder;

    public Rigidbody2D startrb;

    public NetCollisionCheck collisionChecker;

    public Rope defaultRope;

    public List<Rope> ropeList;

    public Transform[] ropePivots;

    private Vector2 fireDir;
    private bool isPull;

    private Coroutine getFishs;
    private Coroutine _bubbleTimer;

    private void Awake()
    {
        collisionChecker.Init();
    }

    /// <summary>
    /// Each direction is the target direction rotated counter-clockwise with the 2D rotation
    /// formula. Pivot 0 turns by +halfAngle and pivot i by 2.5·i − halfAngle. With the default 10°
    /// spread they turn +5°, −2.5°, 0°, +2.5° and +5°, since the 2.5° step does not follow
    /// spreadAngle. ropePivots needs at least five entries.
    /// </summary>
    public void Shoot(Vector3 pos, float power = 50f, float spreadAngle=10f)
    {
        if (true)
        {
            float halfAngle = spreadAngle / 2;

            Vector3 shootPoint = ropePivots[0].position;
            Vector3 dir = pos - shootPoint;
            Vector3 lookPos = dir.normalized;

            float baseX = lookPos.x;
            lookPos.x = baseX * Mathf.Cos(halfAngle * Mathf.Deg2Rad) - lookPos.y * Mathf.Sin(halfAngle * Mathf.Deg2Rad);
            lookPos.y = baseX * Mathf.Sin(halfAngle * Mathf.Deg2Rad) + lookPos.y * Mathf.Cos(halfAngle * Mathf.Deg2Rad);
            ropePivots[0].right = lookPos;
            // Only pivot 0 is first placed one unit out along its direction before moving.
            ropePivots[0].transform.position = shootPoint + lookPos;
            // Each pivot moves to its direction times power over 0.5 s. Pivot 0 starts after 0.1 s
            // and pivot i after 0.1 + 0.03·i s, so pivot 4 starts at 0.22 s.
            ropePivots[0].DOLocalMove(lookPos * power, 0.5f).SetDelay(0.1f);

            for (int i=1; i<5; i++)
            { 
                lookPos = dir.normalized;

                float dirX = lookPos.x;
                lookPos.x = dirX * Mathf.Cos((2.5f*i - halfAngle) * Mathf.Deg2Rad) - lookPos.y * Mathf.Sin((2.5f * i - halfAngle) * Mathf.Deg2Rad);
                lookPos.y = dirX * Mathf.Sin((2.5f * i - halfAngle) * Mathf.Deg2Rad) + lookPos.y * Mathf.Cos((2.5f * i - halfAngle) * Mathf.Deg2Rad);
                ropePivots[i].right = lookPos;
                ropePivots[i].DOLocalMove(lookPos * power, 0.5f).SetDelay(0.1f + i*0.03f);
            }
        }
    }

    /// <summary>
    /// 그물 당기기
    /// </summary>
    public void Pull()
    {
        // Calls after the first start no second coroutine while isPull is set.
        if (!isPull)
        {
            isPull = true;
            if(ResourceManager.gameConfigs.TryGetValue(E.Resource.NetRope_Pull, out var pull))
                SfmTween.Sprite((int)pull.value);

            getFishs = StartCoroutine(CoGetFishs());
        }
    }

    /// <summary>
    /// t is checked before it is updated, so the 5 s limit is tested against the previous pass's
    /// time. The rope lerp rises as t/5, reaching 0.5 at 2.5 s. A timeout adds one to the season's
    /// command count. Releasing the button ends the pull without adding to it, and a hit ends the
    /// loop at its next check.
    /// </summary>
    IEnumerator CoGetFishs()
    {
        float t = 0f;
        float start = Time.time;
        
        while (collisionChecker.isHit == false)
        {
            if (t >= 5f)
            {
                GameLoader.CurrentSeason.commandCount++;
                break;
            }

            t = Time.time - start;
            if (Input.GetMouseButton(0))
            {
                foreach (Rope r in ropeList)
                {
                    r.SetLerp(t / 5f);
                }
                // t is the time elapsed since the pull started; each pass waits 0.1s.
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                break;
            }
        }

        // However the loop ended, the checker is hidden after 0.2 s and the explosion appears at
        // its x, at height 0.2. A bubble follows 1 s later.
        yield return new WaitForSeconds(0.2f);
        collisionChecker.gameObject.SetActive(false);

        new EffectManager("NetExplosion")
            .SetPosition(new Vector3(collisionChecker.myTransform.position.x, 0.2f))
            .Spawn();

        StartBubbleTimer();
    }

    /// <summary>
    /// Until a hit, the checker follows pivot 2 at 0.2 below it, and before pulling the ropes are
    /// held at lerp 0 every frame.
    /// </summary>
    void Update()
    {
        if (this.collisionChecker.isHit)
            return;

        collisionChecker.transform.position = new Vector3(ropePivots[2].transform.position.x, ropePivots[2].transform.position.y - 0.2f);

        if (!isPull)
            foreach (Rope r in ropeList)
                r.SetLerp(0f);
    }

    /// <summary>
    /// Creates fresh ColliderPoint objects under the checker on every call, one per fire point,
    /// then offsets them by 0.3 around firePoints. Returns 2n points: the n offset points first,
    /// then the n raw firePoints.
    /// </summary>
    public Vector2[] GetPoints()
    {
        colliderPoints = new Transform[firePoints.Length];

        for (int i = 0; i < firePoints.Length; ++i)
        {
            colliderPoints[i] = new GameObject("ColliderPoint").transform;
            colliderPoints[i].transform.parent = collisionChecker.transform;
            colliderPoints[i].transform.localPosition = Vector3.zero;
        }

        // Traced with four points: indices 1 and 2 move along the direction from the local origin
        // to their midpoint, 1 outward by 0.3 and 2 inward by 0.3. Index 3 then moves toward the
        // first segment's normal and index 0 away from it. The pulled branch uses the opposite
        // signs.
        int j;
        if (!isPull)
        {
            Vector2 dir = firePoints[0] - firePoints[1];
            Vector2 normalDir = Vector2.Perpendicular(dir);
            normalDir.Normalize();


            colliderPoints[firePoints.Length - 1].localPosition = normalDir * -0.3f;
            colliderPoints[1].localPosition = normalDir * 0.3f;

            for (j = 0; j <= firePoints.Length - 3; j += 2)
            {
                Vector2 midpoint = (firePoints[j + 1] + firePoints[j + 2]) / 2;
                Vector2 directionToMidpoint = midpoint - new Vector2(0, 0);
                directionToMidpoint.Normalize();

                colliderPoints[j + 1].localPosition = firePoints[j + 1] + directionToMidpoint * 0.3f;
                colliderPoints[j + 2].localPosition = firePoints[j + 2] + directionToMidpoint * -0.3f;
            }

            colliderPoints[j + 1].localPosition = firePoints[j + 1] + normalDir * 0.3f;
            colliderPoints[0].localPosition = firePoints[0] + normalDir * -0.3f;
        }
        else
        {
            Vector2 dir = firePoints[0] - firePoints[1];
            Vector2 normalDir = Vector2.Perpendicular(dir);
            normalDir.Normalize();

            colliderPoints[firePoints.Length - 1].localPosition = normalDir * -0.3f;
            colliderPoints[1].localPosition = normalDir * 0.3f;

            for (j = 0; j <= firePoints.Length - 3; j += 2)
            {
                Vector2 midpoint = (firePoints[j + 1] + firePoints[j + 2]) / 2;
                Vector2 directionToMidpoint = midpoint - new Vector2(0, 0);
                directionToMidpoint.Normalize();

                colliderPoints[j + 1].localPosition = firePoints[j + 1] + directionToMidpoint * -0.3f;
                colliderPoints[j + 2].localPosition = firePoints[j + 2] + directionToMidpoint * 0.3f;
            }

            colliderPoints[j + 1].localPosition = firePoints[j + 1] + normalDir * -0.3f;
            colliderPoints[0].localPosition = firePoints[0] + normalDir * 0.3f;
        }

        Vector2[] all = new Vector2[firePoints.Length * 2];
        for (int i = 0; i < firePoints.Length; i++)
        {
            all[i] = colliderPoints[i].localPosition;
        }

        for (int i = 0; i < firePoints.Length; i++)
        {
            all[firePoints.Length + i] = firePoints[i];
        }

        return all;
    }

    /// <summary>
    /// Restarting cancels a pending bubble, so only the latest timer spawns one, 4 units below the
    /// checker.
    /// </summary>
    public void StartBubbleTimer(float time = 1f)
    {
        if (_bubbleTimer != null)
            StopCoroutine(_bubbleTimer);
        _bubbleTimer = StartCoroutine(CoBubbleTimer(time));
    }
    IEnumerator CoBubbleTimer(float time)
    {
        yield return new WaitForSeconds(time);
        new EffectManager("Bubble")
            .SetPosition(new Vector3(collisionChecker.myTransform.position.x, collisionChecker.myTransform.position.y-4f))
            .Spawn();
    }

    /// <summary>
    /// Draws firePoints as a closed loop offset by this object's position, plus a 0.3 sphere at
    /// each collider point relative to the checker.
    /// </summary>
    void OnDrawGizmos()
    {
        if (firePoints == null)
            return;

        for (int i = 0; i < firePoints.Length; i++)
        {
            Gizmos.color = Color.red;
            if (colliderPoints != null)
                Gizmos.DrawWireSphere(collisionChecker.transform.position + new Vector3(colliderPoints[i].transform.localPosition.x, colliderPoints[i].transform.localPosition.y), 0.3f);
            if (i == firePoints.Length - 1)
                Gizmos.DrawLine(firePoints[0] + (Vector2)transform.position, firePoints[firePoints.Length - 1] + (Vector2)transform.position);
            else
                Gizmos.DrawLine(firePoints[i] + (Vector2)transform.position, firePoints[i + 1] + (Vector2)transform.position);
        }
    }

    private void OnValidate()
    {
    }
}
