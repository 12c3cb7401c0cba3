/*
 * Chains the consent flow. Show opens the birth year popup, and the chosen year is turned into an
 * age. Under 18, the agreement popup follows. Otherwise, or once the agreement is confirmed,
 * consent is saved through GdprChecker, this popup fades out and the callback set by
 * SetOnAgreedAll runs.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class GdprCheckPopup : MonoBehaviour {
    [SerializeField]
    private UserAgreementPopup _agreementPopup;
    [SerializeField]
    private BirthYearCheckPopup _birthYearCheckPopup;
    [SerializeField]
    private CanvasGroup _canvasGroup;

    private Action _onConfrimedAll;
    private const int MIN_AGREEMENT_YEAR = 18;
    
    private void Start() {
        
        // The callbacks are wired in Start, so this component must have started before either
        // child popup's button is clicked.
        _birthYearCheckPopup.SetOnConfrim(OnBirthYearSet);
        _agreementPopup.SetOnConfirm(OnAgreementConfirmed);
    }

    internal void SetOnAgreedAll(Action onConfrimedAll) {
        _onConfrimedAll = onConfrimedAll;
    }
    public void Show() {
        gameObject.SetActive(true);
        _birthYearCheckPopup.Show();
    }

    public void Hide() {
        DOTween.Complete( this );
        Sequence seq = DOTween.Sequence();
        seq.Append( _canvasGroup.DOFade( 0f , 0.35f ) );
        seq.onComplete = ( () => gameObject.SetActive( false ) );
    }

    private void OnBirthYearSet(int year) {
        Hide();
        // The argument is the age. A year 17 below the current one gives 17 and shows the
        // agreement; a year 18 below gives 18 and skips it.
        if(ShouldShowAgreementPopup(DateTime.Now.Year - year)) {
            Debug.Log($"입력된 년도 : {year} -> 보여주기");
                
            _agreementPopup.Show();
        }
        else {
            Debug.Log($"입력된 년도 : {year} -> 보여주지 않기");
            
            GdprChecker.SetGdprAsAgreed();
            _onConfrimedAll();
        }
    }

    private void OnAgreementConfirmed() {
        Hide();
        
        Debug.Log("Agreed All");
        GdprChecker.SetGdprAsAgreed();

        _onConfrimedAll();
    }

    private static bool ShouldShowAgreementPopup(int birthYear) {
        return birthYear < MIN_AGREEMENT_YEAR;
    }

    // The dimmed backdrop behind the popups.
    public GameObject Background;
}
