/// <summary>
/// The boss's movement states: stopped, or following its way out to the left.
/// </summary>
public static class LeviathanMoveState
{
    public static FsmState<Leviathan> nothing => new LeviathanMoveStateStop();
    public static FsmState<Leviathan> toLeft => new LeviathanMoveStateFollowPath();
}
