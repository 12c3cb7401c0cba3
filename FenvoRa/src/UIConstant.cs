using UnityEngine;

public static class UIConstant
{
    // Where detection markers and store effects are drawn; effects go 5 units in front of it.
    public static readonly Vector3 UI_POSITION_FOR_DETCTION = new Vector3(0f, 0f, -10f);
}
