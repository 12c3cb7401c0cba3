/// <summary>
/// The step a progress bar is at when it calls its option's callbacks.
/// </summary>
public class FunctionActivationInfo
{
    public int current;
    public int total;
}
