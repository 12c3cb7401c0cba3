/*
 * Runs the birth year popup: Show scales the root up from zero, a click on the confirm button
 * reads the year last snapped by the scroll and passes it to the callback set through
 * SetOnConfrim, and Hide scales the root down and then deactivates it.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class BirthYearCheckPopup : MonoBehaviour {
    [SerializeField] private BirthYearScroll _yearScroll;
    [SerializeField] private DimmableButton _confirmButton;

    [SerializeField] private RectTransform _rootRectTransform;
    private Action<int> _onConfirm;


    public void SetOnConfrim(Action<int> yearCallback) {
        _onConfirm = yearCallback;
    }

    public void Show() {
        gameObject.SetActive( true );
        // Starts from zero scale and kills any running tween so a hide in progress cannot
        // close the popup after it reopens.
        _rootRectTransform.localScale = Vector3.zero;
        _rootRectTransform.DOKill();
        _rootRectTransform.DOScale( 1f , 0.25f ).SetEase( Ease.OutCubic );
    }

    /// <summary>
    /// Returns the tween so a caller can chain on it or wait for the close. The object is
    /// deactivated only when the scale reaches zero.
    /// </summary>
    public DG.Tweening.Tween Hide() {
        return _rootRectTransform.DOScale( 0f , 0.25f )
            .SetEase( Ease.InCubic )
            .OnComplete( ( () => { gameObject.SetActive( false ); } ) );
    }

    private void Start() {
        _confirmButton.BtnDefault.onClick.AddListener( OnConfirm );
    }

    private void OnConfirm() {
        Debug.Log( $"OnConfirm set year : {_yearScroll.CurrSelectedYear}" );

        _onConfirm( _yearScroll.CurrSelectedYear );
    }
}
