using System;
using System.Collections;

/// <summary>
/// After a failed server answer, waits until the device is online again and then runs the retry;
/// an answer that succeeded needs no retry.
/// </summary>
public class WaitNetworkState : IEnumerator
{
    readonly ServerState state;
    readonly Action retry;

    public WaitNetworkState(ServerState state, Action retry)
    {
        this.state = state;
        this.retry = retry;
    }

    public object Current
    {
        get { return null; }
    }

    public bool MoveNext()
    {
        if (state.code == ServerState.Success.code)
            return false;
        if (!Global.IsConnected)
            return true;
        retry();
        return false;
    }

    public void Reset()
    {
    }
}
