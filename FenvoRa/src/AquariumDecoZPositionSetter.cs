/// <summary>
/// Sets the tank decorations' z positions.
/// </summary>
public class AquariumDecoZPositionSetter : UnityEngine.MonoBehaviour
{
}
