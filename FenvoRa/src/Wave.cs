using System.Collections.Generic;

public static class Wave
{
    /// <summary>
    /// A WaveTable row; its fish list starts empty, not null.
    /// </summary>
    [SQLite.Table("WaveTable")]
    public class Info
    {
        public int infoId;
        public int stage;
        public string wave;

        public int waveNumber;
        public List<FishData> fishData = new List<FishData>();
    }

    /// <summary>
    /// A WaveFishTable row: one fish id and its count.
    /// </summary>
    [SQLite.Table("WaveFishTable")]
    public class FishData
    {
        public int infoId;
        public int fishId;
        public int count;
    }
}
