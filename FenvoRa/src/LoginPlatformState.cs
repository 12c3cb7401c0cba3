/// <summary>
/// How a sign-in platform stands for this account. NoLogin is zero, so an unset state reads as not
/// signed in.
/// </summary>
public enum LoginPlatformState
{
    NoLogin,
    Login,
    Connect,
    Disable
}
