/*
 * Behaviour used as the mixer for each camera-target track, created by that track's
 * CreateTrackMixer.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


public class PC2DAddOrRemoveCameraTargetMixerBehaviour : PlayableBehaviour
{

    private float _currentTime = 0f;

    public override void ProcessFrame(Playable playable, FrameData info, object playerData)
    {
    }
}
