// Stand-in for the Steamworks stats service (no Steam here): the in-game stats are counted in memory
// and a change is logged.
using UnityEngine;

public class SteamStatManager
{
    public class Stats
    {
        private int _harpoonRope;
        private int _wormAd;

        public int HarpoonRope { get { return _harpoonRope; } set { _harpoonRope = value; Debug.Log("[steam stat] HarpoonRope=" + value); } }
        public int wormAd { get { return _wormAd; } set { _wormAd = value; Debug.Log("[steam stat] wormAd=" + value); } }
    }

    public static readonly SteamStatManager instance = new SteamStatManager();

    public Stats InGameStat = new Stats();
}
