/// <summary>
/// Lists outcomes: Success, Fail, Cancel, or SelectData.
/// </summary>
public enum LcpResult
{
    Success,
    Fail,
    Cancel,
    SelectData
}
