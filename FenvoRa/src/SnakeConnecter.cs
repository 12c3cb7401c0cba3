using System.Collections.Generic;
using UnityEngine;

public class SnakeConnecter : MonoBehaviour
{
    [SerializeField] List<SnakeBody> _bodies;
    // Start is called before the first frame update
    void Start()
    {
        SetBody();
    }

    void SetBody()
    {
        // Links the list in order, first as head; needs at least one entry.
        var prevBody = _bodies[0];
        for (var i = 1; i < _bodies.Count; i++)
        {
            prevBody.SetBack(_bodies[i]);
            prevBody = _bodies[i];
        }
    }

    [ContextMenu("ForceAlign")]
    public void ForceAlign()
    {
        var prevBody = _bodies[0];
        for (var i = 1; i < _bodies.Count; i++)
        {
            // Places each segment along its front's facing at the front's own span (pivot to tail).
            var position = prevBody.transform.position + prevBody.transform.right * (prevBody.transform.position - prevBody.GetTailPosition()).magnitude;
            _bodies[i].SetPosition(position);
            _bodies[i].SetRotationAndPoisition(true);
            prevBody = _bodies[i];
        }
    }

    public void ForceAlignToDireciton(Vector3 direction)
    {
        for (var i = 1; i < _bodies.Count; i++)
        {
            // Every segment but the first faces the given direction; the first is left as it is.
            _bodies[i].transform.right = direction;
            direction = _bodies[i].transform.right;
        }
    }

    Leviathan _owner;

    public void SetOwner(Leviathan owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Every segment behind the head is a dead part.
    /// </summary>
    public bool AllBodyPartsDead()
    {
        for (var i = 1; i < _bodies.Count; i++)
        {
            var part = _bodies[i].GetComponent<LeviathanPart>();
            if (part != null && !part.IsDead())
                return false;
        }
        return true;
    }

    /// <summary>
    /// The dead snake stops following its head.
    /// </summary>
    public void Dead()
    {
        foreach (var body in _bodies)
            body.enabled = false;
    }
}
