/// <summary>
/// The limit popup shown when the extension is asked for without an ad.
/// </summary>
public class PopExtendLimit2 : PopExtendLimit
{
}
