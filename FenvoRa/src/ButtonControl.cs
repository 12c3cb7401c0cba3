/// <summary>
/// Button state shared across screens: whether the account-link guide (event navigation) is still waiting
/// to be shown.
/// </summary>
public static class ButtonControl
{
    public static bool connectEventNavigationExist;
}
