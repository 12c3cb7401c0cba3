/*
 * Holds two scene-assigned bounds and exposes them read-only.
 */
using UnityEngine;

public class DreamStageBackground : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private Bound _outBound;

    [SerializeField]
    private Bound _removeObjectBound;
    #endregion

    #region Property
    public Bound OutBound => _outBound;

    public Bound RemoveObjectBound => _removeObjectBound;
    #endregion
}
