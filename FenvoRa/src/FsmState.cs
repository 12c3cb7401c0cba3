/// <summary>
/// One state of a machine driving T; every hook receives the target.
/// </summary>
public abstract class FsmState<T>
{
    public abstract void OnStart(T target);
    public abstract void OnUpdate(T target);
    public abstract void OnEnd(T target);

    // The target of the machine the state is set on.
    public T target;
    public void Enter() { OnStart(target); }
    public void Update() { OnUpdate(target); }
    public void Exit() { OnEnd(target); }
}
