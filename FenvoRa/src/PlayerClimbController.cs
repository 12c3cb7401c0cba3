/// <summary>
/// How the player moves on the rope: Decline is the way back down at the end of a round.
/// </summary>
[System.Serializable]
public class PlayerClimbController
{
    public E.ClimbingState CurrentClimbingState;
}
