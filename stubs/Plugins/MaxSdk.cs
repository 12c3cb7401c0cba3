// Stand-in for AppLovin MAX's MaxSdkBase event payload types (the ad SDK itself is not here; the game names only these).

public class MaxSdkBase
{
    public class AdInfo
    {
        public string AdUnitIdentifier { get; set; }
        public string NetworkName { get; set; }
        public string Placement { get; set; }
        public double Revenue { get; set; }
    }

    public class ErrorInfo
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class Reward
    {
        public string Label;
        public int Amount;
    }
}
