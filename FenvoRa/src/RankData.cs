/*
 * Serializable ranking entry with a name, score, rank and percent.
 */
using System;

[Serializable]
public class RankData
{
    public string name;
    public int score;
    public int rank;
    public float percent;
}
