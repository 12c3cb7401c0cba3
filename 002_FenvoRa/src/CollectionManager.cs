public class CollectionManager : UnityEngine.MonoBehaviour
{
    public struct CollectionInfo
    {
        public int id;
        /// <summary>
        /// Name and desc are int keys, not text, while filename is a plain string.
        /// </summary>
        public int name;
        public string filename;
        public int desc;
        public float length;
        public float size;
        public float price;
        public E.CollectionState state;
        public int catch_count;
        /// <summary>
        /// The max_size field is stored separately from size, alongside catch_count.
        /// </summary>
        public float max_size;
        public bool isNew;
    }

    private static CollectionManager _instance;
    public static CollectionManager instance
    {
        get
        {
            return null;
        }
    }

    static CollectionManager()
    {

    }

    /// <summary>
    /// Progress is returned as a float for a stage id.
    /// </summary>
    public float GetStageProgress(int id)
    {
        return 0f;
    }

    public bool ShouldShowRedDot(int id)
    {
        return false;
    }

    /// <summary>
    /// This takes a collection index, whereas the neighbouring methods take ids.
    /// </summary>
    public int GetStageCollectionGearReward(int collectionIndex)
    {
        return 0;
    }
    
    internal bool DidGetReward(int stageId)
    {
        return false;
    }
}
