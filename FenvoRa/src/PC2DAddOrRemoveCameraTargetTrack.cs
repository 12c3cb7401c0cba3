/*
 * Timeline track that accepts only camera-target clips and is drawn in the editor with a fixed red
 * tint.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


[TrackClipType(typeof(PC2DAddOrRemoveCameraTargetClip))]
[TrackColor(0.8679245f, 0.1663929f, 0.1663929f)]
public class PC2DAddOrRemoveCameraTargetTrack : TrackAsset
{
    public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
    {
        PC2DAddOrRemoveCameraTargetMixerBehaviour mixerbehaviour = new PC2DAddOrRemoveCameraTargetMixerBehaviour();
        // The mixer gets one input per clip on the track, as given by inputCount.
        var scriptPlayable = ScriptPlayable<PC2DAddOrRemoveCameraTargetMixerBehaviour>.Create(graph, mixerbehaviour, inputCount);
        return scriptPlayable;
    }
}
