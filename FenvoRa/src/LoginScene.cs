/// <summary>
/// The way back from a failed sign-in: the player returns to the intro (the title) to sign in again.
/// </summary>
public class LoginScene : Singleton<LoginScene>
{
    public void OnMoveToIntro()
    {
        SceneChanger.instance.SceneChange("Title");
    }
}
