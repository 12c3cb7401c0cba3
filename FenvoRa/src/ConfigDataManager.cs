using UnityEngine;

/// <summary>
/// The addresses of the game's community and of the maker's other games.
/// </summary>
public static class ConfigDataManager
{
    public const string FACEBOOK_COMMUNITY_URL = "https://studio.example/community";
    public const string MORE_GAME_URL = "https://studio.example/games";

    public static void OpenFacebookCommunity()
    {
        Application.OpenURL(FACEBOOK_COMMUNITY_URL);
    }

    public static void OpenMoreGame()
    {
        Application.OpenURL(MORE_GAME_URL);
    }
}
