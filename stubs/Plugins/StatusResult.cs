// Stand-in for the LC SDK's StatusResult enum: the "status" code its sign-in services answer (the Android plugin stand-ins answer 0, a success).
public enum StatusResult
{
    Login_Success = 0,
    Login_Failure,
    Already_Login_Success,
    JWT_Expired,
    Login_Badger_Connect,
    ERR_DUMY,
}
