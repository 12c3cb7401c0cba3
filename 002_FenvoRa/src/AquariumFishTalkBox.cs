using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class AquariumFishTalkBox : MonoBehaviour
{
    private AquariumSpriteContainer _emotionSpriteContainer;
    /// <summary>
    /// The image sits under its own root transform, separate from the talk box object.
    /// </summary>
    [SerializeField] private Transform _imageRootRectTransform;
    [SerializeField] private SpriteRenderer _image;
    private AquariumEmotionSpriteContainer _spriteContainer;
    private Vector3 _offSet;
    private Coroutine _waitAndHide;

    /// <summary>
    /// Each setter returns the talk box so setup calls can be chained.
    /// </summary>
    public AquariumFishTalkBox SetSpriteContainer(AquariumEmotionSpriteContainer container) => null;

    public AquariumFishTalkBox SetAttachedFish(AquariumFish fish) => null;

    public AquariumFishTalkBox SetOffset(Vector3 offSet) => null;

    public void Show(AquariumFishEmotion emotion)
    {

    }

    public void AppearAnimation()
    {

    }
}

public class AquariumTouchChecker : MonoBehaviour
{
    [SerializeField] private EventSystem _eventSystem;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool InputDown() => false;

    private bool InputHold() => false;

    private bool InputUp() => false;

    private static Vector2 GetTouchWorldPos() => Vector2.zero;

    private IAquariumInputHandler GetTouchedHandler(Vector2 touchedWorldPos) => null;

    /// <summary>
    /// Empty-water callbacks: down and hold pass the touch's world position, while up passes none.
    /// </summary>
    public Action onEmptyAreaUp;
    public Action<Vector2> onEmptyAreaHold;
    public Action<Vector2> onEmptyAreaDown;

    /// <summary>
    /// Instance field that limits which layers the touch check hits.
    /// </summary>
    private int LAYER_MASK;

    /// <summary>
    /// Kept across frames so the handler touched on input down can also receive the hold and up
    /// that follow.
    /// </summary>
    private IAquariumInputHandler _currInputHandler;
}
