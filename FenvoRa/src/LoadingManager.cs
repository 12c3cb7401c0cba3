/// <summary>
/// Loading-time options of the scene, such as the light effects level.
/// </summary>
public class LoadingManager : Singleton<LoadingManager>
{
    public int lightEffectsOption;

    public void controlLightEffectsOption(int option)
    {
        lightEffectsOption = option;
    }
}
