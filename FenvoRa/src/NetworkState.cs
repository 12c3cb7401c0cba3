/// <summary>
/// Where a server request started from a popup stands.
/// </summary>
public enum NetworkState
{
    Initialize,
    Complete,
}
