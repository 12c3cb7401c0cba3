/*
 * Spawns air bubbles over time. Start runs one coroutine that keeps the spawn chance at 0.2 and
 * another that rolls against it every second. Each successful roll clones the template onto a
 * random bound edge, aims it away from that edge, sizes it and gives it the same bound for its
 * exit check. SetGenerateBound must be called before the first spawn, because the bound is read
 * with no null check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Random = UnityEngine.Random;

public class DreamStageBubbleFactory : MonoBehaviour
{
    #region Define
    private static string PREFAB_NAME;
    #endregion

    #region Variables
    [SerializeField]
    private GameObject _bubblePrefab;

    private Bound _backgroundBound;
    private float _currentGenerateProbability;

    /// <summary>
    /// Full width of the direction spread; each edge uses its base angle ±40°.
    /// </summary>
    private const float ANGLE_VARIENCE = 80f;   // 생성 방향의 각도 변화값
    #endregion

    #region Object Event
    void Start()
    {
        StartCoroutine(SetProbabilityRoutine());
        StartCoroutine(GenerateAirBubbleRoutine());
    }

    public void SetGenerateBound(Bound bound)
    {
        _backgroundBound = bound;
    }

    public DreamStageAirBubble GenerateBubble()
    {
        // The clone goes under the template's own parent and is only activated after it is
        // configured.
        var bubble = Instantiate(_bubblePrefab, _bubblePrefab.transform.parent);

        var airBubble = bubble.GetComponent<DreamStageAirBubble>();

        var posVel = GetGeneratePositionAndDirection(_backgroundBound);
        airBubble.SetPosition(posVel.Item1);
        airBubble.SetVelocity(posVel.Item2);

        var size = SelectGenerateSize();
        airBubble.SetSize(size);

        airBubble.SetBound(_backgroundBound);
        bubble.SetActive(true);

        return airBubble;
    }

    public (Vector3, Vector3) GetGeneratePositionAndDirection(Bound bound)
    {
        Vector3 position = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 direction = new Vector3(0.0f, 0.0f, 0.0f);

        // The integer Range excludes 3, so 0 is the top edge, 1 the right edge and 2 the left
        // edge, each picked one time in three.
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                {
                    position.x = Random.Range(bound.Left, bound.Right);
                    position.y = bound.Top;

                    float angle = Random.Range(90 - ANGLE_VARIENCE / 2, 90 + ANGLE_VARIENCE / 2) * Mathf.Deg2Rad;
                    // Because y uses -sin, angles turn clockwise: 90° gives (0,-1), and the
                    // 50°–130° range always points downward.
                    direction.Set(Mathf.Cos(angle), -Mathf.Sin(angle), 0.0f);

                    break;
                }
            case 1:
                {
                    position.x = bound.Right;
                    position.y = Random.Range(bound.Bottom, bound.Top);

                    float angle = Random.Range(180 - ANGLE_VARIENCE / 2, 180 + ANGLE_VARIENCE / 2) * Mathf.Deg2Rad;
                    // 140°–220° gives a negative x, so bubbles leave the right edge heading left,
                    // e.g. 180° → (-1,0).
                    direction.Set(Mathf.Cos(angle), -Mathf.Sin(angle), 0.0f);

                    break;
                }
            case 2:
                {
                    position.x = bound.Left;
                    position.y = Random.Range(bound.Bottom, bound.Top);

                    float angle = Random.Range(0 - ANGLE_VARIENCE / 2, 0 + ANGLE_VARIENCE / 2) * Mathf.Deg2Rad;
                    direction.Set(Mathf.Cos(angle), -Mathf.Sin(angle), 0.0f);

                    break;
                }
        }

        return (position, direction);
    }

    public static float GetRecoverAmount(DreamStageAirBubble.Size size)
    {
        StageAirRecoverRate rate = DreamStageManager.Inst.GetAirRecoverRate(size);
        // Min and max only fix the midpoint, and the result is that midpoint ±1/3. For min 6 and
        // max 12 it is 6–12; for min 0 and max 12 it is 4–8.
        float average = (rate.MinVal + rate.MaxVal) / 2;
        return Random.Range(average - average / 3, average + average / 3);
    }

    private IEnumerator SetProbabilityRoutine()
    {
        while (true)
        {
            _currentGenerateProbability = 0.2f;

            yield return new WaitForSeconds(1.0f);
        }
    }

    private IEnumerator GenerateAirBubbleRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(GetIntervalSeconds());

            // Random.value is in [0,1], so about one tick in five spawns a bubble.
            if (Random.value < _currentGenerateProbability)
            {
                GenerateBubble();
            }
        }
    }

    private static DreamStageAirBubble.Size SelectGenerateSize()
    {
        return DreamStageAirBubble.Size.Big;
    }

    private static float GetIntervalSeconds()
    {
        return 1.0f;
    }
    #endregion
}
