/*
 * Describes one tutorial step as data, edited through Unity's inspector because the class is
 * serializable. Most field groups start with a bool that turns the feature on, followed by its
 * settings; [Space] only adds gaps between those groups in the inspector.
 */
using UnityEngine;

public enum AquariumTutorialTalkboxType
{
    square          = 0,
    wide            = 1,
    notHidePrevious = 2,
    bottom          = 3,
}

/// <summary>
/// Names the ways a tutorial step can end: touch anywhere, a button, none, or a timer.
/// </summary>
public enum AquariumTutorialEndSeqType
{
    touchAny    = 0,
    touchButton = 1,
    none        = 2,
    time        = 3,
}

public enum AquariumTutorialHandType
{
    touch = 0,
    drag  = 1,
}

[System.Serializable]
public class AquariumTutorialSequence
{
    public bool showTalkbox;
    public int talkboxTextKey;
    public AquariumTutorialTalkboxType talkBoxType;
    public bool gullOnTop;

    [Space]
    public bool showObject;
    public string objectKey;
    public Vector2 offset;

    [Space]
    public bool showHighlight;
    public string highlightObject;

    [Space]
    public bool showHand;
    public AquariumTutorialHandType handType;
    public string handObject;
    public bool showTextInHand;
    public string handText;

    [Space]
    public AquariumTutorialEndSeqType endType;
    public string endButtonKey;
    public float endTime;

    [Space]
    public bool setEvent;
    public string eventId;

    [Space]
    public bool blockInput;
}
