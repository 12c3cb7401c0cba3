/*
 * Base for things that steer flock agents: each subclass returns an acceleration for a given
 * agent.
 */
using UnityEngine;

public abstract class FlockTarget : MonoBehaviour
{
    public bool Activated;
    public abstract Vector3 GetAccel(FlockAgent agent);
}
