/*
 * An invisible touch target that trails a creature and passes pointer presses and releases to the
 * listeners added to it; HomeCostumeCharacterInitializer hooks these to the character's OnDown and
 * OnUp.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class HomeCostumeButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Transform _followObjectTransform;
    private UnityEvent _onPointDown = new UnityEvent();
    private UnityEvent _onPointUp = new UnityEvent();

    /// <summary>
    /// Copies the followed object's world position every frame, so the touch area stays over a
    /// creature that moves while idle.
    /// </summary>
    private void Update()
    {
        if (_followObjectTransform != null)
        {
            transform.position = _followObjectTransform.position;
        }
    }

    public void SetFollowObject(Transform objectTransform)
    {
        _followObjectTransform = objectTransform;
    }

    public void AddPointDownAction(UnityAction action)
    {
        _onPointDown.AddListener(action);
    }

    public void AddPointUpAction(UnityAction action)
    {
        _onPointUp.AddListener(action);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _onPointDown?.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _onPointUp?.Invoke();
    }
}
