/*
 * Timeline clip asset carrying a camera target reference and a behaviour template. It reports no
 * clip capabilities, so the editor offers no blending, looping or speed control for it.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


[System.Serializable]
public class PC2DAddOrRemoveCameraTargetClip : PlayableAsset, ITimelineClipAsset
{
    public PC2DAddOrRemoveCameraTargetBehaviour template = new PC2DAddOrRemoveCameraTargetBehaviour();
    public ExposedReference<Transform> cameraTarget;

    public ClipCaps clipCaps
    {
        get { return ClipCaps.None; }
    }

    public TimelineClip ClipReference { get; set; }

    public override Playable CreatePlayable (PlayableGraph graph, GameObject owner)
    {
        return Playable.Create (graph);
    }
}
