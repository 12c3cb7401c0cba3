// Stand-in for the Common.XChg hex codec library (not here): turns a hex string back into its text.
using System;
using System.Text;

namespace Common.XChg
{
    public static class CXChg
    {
        public static string HexStringToBytes(string hex)
        {
            return Encoding.ASCII.GetString(Convert.FromHexString(hex));
        }
    }
}
