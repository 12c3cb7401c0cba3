public enum ServerState
{
    /// <summary>
    /// Success is zero, so a default ServerState reads as success.
    /// </summary>
    Success,
    ServerFail,
    UserInfoNotFound,
    TimeOut,
    Offline,
    UserDataNotFound,
    WrongRequest,
    AlreadyConnect,
    NeedUpdate
}
