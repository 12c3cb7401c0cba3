using UnityEngine;

/// <summary>
/// The player's animation state: ChangeState plays the state on the animator.
/// </summary>
[System.Serializable]
public class PlayerAnimController
{
    public Animator animator;
    public E.PlayerState currentState;

    public void ChangeState(E.PlayerState state)
    {
        currentState = state;
        if (animator != null)
        {
            animator.Play(state.ToString());
        }
    }

    public void PrintState()
    {
        Debug.Log("PlayerAnimController state : " + currentState);
    }
}
