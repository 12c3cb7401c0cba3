/// <summary>
/// The network SDK's last server answer, as the game's ServerState (a success, stamped with the
/// server's time).
/// </summary>
public static class MisanexNetLiteServerState
{
    extension(MisanexNetLite net)
    {
        public ServerState ServerState
        {
            get { return new ServerState { serverTime = net.ServerTime }; }
        }
    }
}
