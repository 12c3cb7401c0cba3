using UnityEngine;

/// <summary>
/// A button of a graph or scroll list.
/// </summary>
public class FlatButton : MonoBehaviour
{
}
