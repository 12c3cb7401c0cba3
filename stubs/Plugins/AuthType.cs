// Stand-in for the LC SDK's AuthType enum: its sign-in platforms, numbered like the game's LoginPlatform (Guest 1, Google 2, Facebook 3, GameCenter 4) because LoginManager casts one to the other.
public enum AuthType
{
    LC_IL_DEVICE_ID = 1,
    LC_IL_GL = 2,
    LC_IL_FB = 3,
    LC_IL_APPLE_ID = 4,
}
