/*
 * A ranking reply: the player's own entry plus an array of top entries.
 */
using System;

[Serializable]
public class RankResultData
{
    public RankData myRank;
    public RankData[] topRank;
}
