using System;

/// <summary>
/// Asks the server for the times kept by FishingTimeSaveRequestBody.
/// </summary>
[Serializable]
public class FishingTimeLoadRequestBody
{
}
