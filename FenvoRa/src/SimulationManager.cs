using UnityEngine;

/// <summary>
/// The flock simulation's clock: velocities are per frame at 60 frames a second.
/// </summary>
public class SimulationManager : Singleton<SimulationManager>
{
    public float TimeFrames => Time.deltaTime * 60f;
}
