/*
 * Models a server reply as a status code plus saved state data inherited from the save request
 * body. Nine shared instances name the codes 0 to 8, and explicit casts convert between a state
 * and its int. The int to state cast always builds a new object, but equality, hashing and
 * ToString all go by code alone, so a state cast from 3 still equals TimeOut.
 */
using System.Collections.Generic;

/// <summary>
/// The server's answer: a status, and on a data load the player's saved state (Global.LoadServerData
/// reads it as the result).
/// </summary>
public class ServerState : ServerSaveRequestBody
{
    public static readonly ServerState Success = new ServerState(0);
    public static readonly ServerState ServerFail = new ServerState(1);
    public static readonly ServerState UserInfoNotFound = new ServerState(2);
    public static readonly ServerState TimeOut = new ServerState(3);
    public static readonly ServerState Offline = new ServerState(4);
    public static readonly ServerState UserDataNotFound = new ServerState(5);
    public static readonly ServerState WrongRequest = new ServerState(6);
    public static readonly ServerState AlreadyConnect = new ServerState(7);
    public static readonly ServerState NeedUpdate = new ServerState(8);

    /// <summary>
    /// Indexed by code, so its order must match the instances above; ToString falls back to the
    /// number outside 0 to 8, so code 12 prints "12".
    /// </summary>
    static readonly string[] names = { "Success", "ServerFail", "UserInfoNotFound", "TimeOut", "Offline", "UserDataNotFound", "WrongRequest", "AlreadyConnect", "NeedUpdate" };

    public int code;

    public ResendData[] resendDataArray;

    public List<string> collectionTimestamps;

    /// <summary>
    /// A state built this way has code 0 and so equals Success until code is set.
    /// </summary>
    public ServerState()
    {
    }

    ServerState(int code)
    {
        this.code = code;
    }

    public static explicit operator ServerState(int code)
    {
        return new ServerState(code);
    }

    public static explicit operator int(ServerState state)
    {
        return state.code;
    }

    public static bool operator ==(ServerState a, ServerState b)
    {
        // Both null gives true and one null gives false, so comparing with null never reads code.
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            return ReferenceEquals(a, b);
        return a.code == b.code;
    }

    public static bool operator !=(ServerState a, ServerState b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is ServerState other && other.code == code;
    }

    public override int GetHashCode()
    {
        return code;
    }

    public override string ToString()
    {
        return code >= 0 && code < names.Length ? names[code] : code.ToString();
    }

    // The server keeps no state for the account.
    public static readonly ServerState EMPTY = UserDataNotFound;

    /// <summary>
    /// The server's time when it answered.
    /// </summary>
    public System.DateTime serverTime;
}
