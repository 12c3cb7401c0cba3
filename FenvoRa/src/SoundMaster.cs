/// <summary>
/// A row of the sound table: the clip played under this id.
/// </summary>
public class SoundMaster
{
    public int id;
    public string clipName;

    public SoundMaster(int id)
    {
        this.id = id;
        clipName = "Sound/se/" + id;
    }
}
