/*
 * A state machine over a target of type T. SetState exits the current state, gives the new state
 * the target, then enters it, and Update forwards to the current state. Only Create sets the
 * target.
 */
using UnityEngine;

public class StateMachine<T>
{
    T _target;
    FsmState<T> _currState;
    public void SetState(FsmState<T> nextState)
    {
        if (_currState != null)
            _currState.Exit();
        _currState = nextState;
        _currState.target = _target;
        _currState.Enter();
    }
    public void Update()
    {
        if (_currState != null)
            _currState.Update();
    }
    public string GetStateName()
    {
        // At least one state must have been set first.
        return _currState.GetType().Name;
    }
    public static StateMachine<T> Create(T target)
    {
        return new StateMachine<T> { _target = target };
    }
    public void ChangeState(FsmState<T> nextState)
    {
        SetState(nextState);
    }
    public void UpdateState()
    {
        Update();
    }
}
