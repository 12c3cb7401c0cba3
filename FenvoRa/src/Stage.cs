using System.Collections.Generic;

public static class Stage
{
    /// <summary>
    /// A StageTable row; its lists start empty, not null.
    /// </summary>
    [SQLite.Table("StageTable")]
    public class Info
    {
        public int id;
        public int numbers_id;

        public int numberOfWaves;
        public int NumberOfWaves;
        public List<int> numbersSprite = new List<int>();
        public List<int> numbersNumber = new List<int>();
        public List<Wave.Info> waveInfo = new List<Wave.Info>();
    }
}
