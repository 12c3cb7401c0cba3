/// <summary>
/// Keys of the localization table the settings show.
/// </summary>
public static class LocalizeKey
{
    public class Key
    {
        public readonly string key;

        public Key(string key)
        {
            this.key = key;
        }
    }

    public static readonly Key V2_SETTING_MASTER_VOLUME = new Key("UI_OPTION_MASTER_VOLUME");
}
