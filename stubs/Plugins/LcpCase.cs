// Stand-in for the LC SDK's LcpCase enum: the platform calls its case dispatcher runs.
public enum LcpCase
{
    GET_PLAYERDATA,
}
