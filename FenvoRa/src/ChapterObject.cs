using UnityEngine;

/// <summary>
/// The chapter map of the scene; its Map starts story flows by id (Global.MoveToMarket starts the
/// market's flow).
/// </summary>
public class ChapterObject : MonoBehaviour
{
    public class FlowMap
    {
        public int currentFlowId;

        public void FlowStart(int flowId)
        {
            currentFlowId = flowId;
            Debug.Log("[flow] start " + flowId);
        }
    }

    public static ChapterObject instance
    {
        get { return FindObjectOfType<ChapterObject>(); }
    }

    public FlowMap Map = new FlowMap();
}
