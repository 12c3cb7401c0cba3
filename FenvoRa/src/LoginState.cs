/// <summary>
/// Where a sign-in started from a popup stands.
/// </summary>
public enum LoginState
{
    Complete,
}
