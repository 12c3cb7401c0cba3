/// <summary>
/// Lists two effects: adding skill rate or reducing move speed.
/// </summary>
public enum LeviathanBodyDestoryEffect
{
    AddSkillRate,
    ReduceMoveSpeed
}
