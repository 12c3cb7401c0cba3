/// <summary>
/// A TutorialTable row; enabled is stored as an int, not a bool.
/// </summary>
[SQLite.Table("TutorialTable")]
public class TutorialRawData
{
    public int value;
    public int enabled;
}
