/// <summary>
/// GooglePlay shares Google's value, so the two compare equal and cannot be told apart.
/// </summary>
public enum LoginPlatform
{
    None,
    Guest,
    Google,
    Facebook,
    GameCenter,
    GooglePlay = Google
}
