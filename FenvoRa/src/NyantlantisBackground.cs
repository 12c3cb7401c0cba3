/*
 * Holds the scene references the leviathan boss sequence needs: anchor transforms, two Bound areas
 * and several DOTweenPath routes, each handed out through a getter. The controller finds this
 * component with FindObjectOfType. It reads the start position and the wake-up path's end point to
 * place the spawned boss, then plays the move-up path once the head reaches that point.
 */
using DG.Tweening;
using UnityEngine;

public class NyantlantisBackground : MonoBehaviour
{
    [SerializeField] Transform _pillarTransform;
    [SerializeField]
    [Space]
    Transform _leviathanStartTransform;
    [SerializeField] DOTweenPath _leviathanWakeupPath;
    [SerializeField] DOTweenPath _leviahthanUpPath;
    [SerializeField] DOTweenPath _leviahthanInitFromRightPath;

    [SerializeField] Bound _bound;
    [SerializeField] Bound _attackableBound;

    [SerializeField] Transform _leviathanIdlePosTransform;

    [SerializeField] DOTweenPath _leviathanEelSkillOutPath;
    [SerializeField] DOTweenPath _leviathanEulSquidSkillOutPath;
    [SerializeField] DOTweenPath _leviathanEulSquidComeBackPath;

    public Bound Bound => _bound;
    public Bound AttackableBound => _attackableBound;


    [SerializeField] DOTweenPath _leviahthanOutPath;


    // Start is called before the first frame update
    void Start()
    {
        // Starts the wake-up tween tagged "pos" when the scene begins. The boss intro later stops
        // it with DOKill once the head reaches the path's end.
        _leviathanWakeupPath.DORestartById("pos");
    }

    public Vector3 GetLeviathanStartPosition()
    {
        return _leviathanStartTransform.position;
    }

    internal DOTweenPath GetWakeUpPath()
    {
        return _leviathanWakeupPath;
    }

    internal DOTweenPath GetMoveUpPath()
    {
        return _leviahthanUpPath;
    }

    internal DOTweenPath GetInitFromRightPath()
    {
        return _leviahthanInitFromRightPath;
    }

    internal DOTweenPath GetEelSkillOutPath()
    {
        return _leviathanEelSkillOutPath;
    }

    internal DOTweenPath GetEulSquidSkillOutPath()
    {
        return _leviathanEulSquidSkillOutPath;
    }
    internal DOTweenPath GetEulSquidComeBackPath()
    {
        return _leviathanEulSquidComeBackPath;
    }

    /// <summary>
    /// The out path is exposed as a property, while the other paths use internal getter methods.
    /// </summary>
    public DOTweenPath LeviathnOutPath => _leviahthanOutPath;



    /// <summary>
    /// Only the z of the idle anchor is read, so this serves as the depth for the leviathan rather
    /// than as a full position.
    /// </summary>
    public float GetLeviathanZPos()
    {
        return _leviathanIdlePosTransform.position.z;
    }
}
