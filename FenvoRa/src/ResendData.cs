using System;

/// <summary>
/// One value the server changed on a load: what it was before and what it became.
/// </summary>
[Serializable]
public class ResendData
{
    public int before;
    public int after;
    public string beforeState;
    public string afterState;
}
