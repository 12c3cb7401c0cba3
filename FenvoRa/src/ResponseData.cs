/// <summary>
/// Holds one server reply. ResultCode reads and writes the integer resultCode as a ServerState,
/// casting without any range check.
/// </summary>
public class ResponseData
{
	public string uid;

	public int resultCode;

	public string time;

	public string data;

	public ConnectData connectData;

	public int mainVersion;

	public int subVersion;

	public int adFlag;

	public RankResultData rankData;

	public ServerState ResultCode
	{
		get
		{
			return (ServerState)resultCode;
		}
		set
		{
			resultCode = (int)value;
		}
	}
}
