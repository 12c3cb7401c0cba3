/// <summary>
/// The boss's states: asleep it drifts along the bottom; moving in the fight its skills are on.
/// </summary>
public static class LeviathanState
{
    public static FsmState<Leviathan> sleep => new LeviathanMoveStateIdle();
    public static FsmState<Leviathan> moveLeft => new LeviathanIdleState();
}
