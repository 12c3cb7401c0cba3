/*
 * Controls the island shown at the end of the credits: ShowIsland turns its camera on with a black
 * background and plays a sound, and the other two methods set animator flags for the cat and
 * bulldog; EndingCreditScene calls all three in that order.
 */
using UnityEngine;

public class EndingIsland : MonoBehaviour
{
    [SerializeField]
    private Camera _camera;

    [SerializeField]
    private Animator _catAnimator;

    [SerializeField]
    private Animator _bulldogAnimator;

    public void ShowIsland()
    {
        _camera.gameObject.SetActive(true);
        _camera.backgroundColor = Color.black;

        SoundManager.Instance.PlaySE("IslandAppear");
    }

    public void SetToNotice()
    {
        _catAnimator.SetBool("_fishingAnim", false);

        _bulldogAnimator.SetBool("_stretchAnim", true);
        _bulldogAnimator.SetBool("_hellowAnim", false);
    }

    public void SetToHello()
    {
        _bulldogAnimator.SetBool("_hellowAnim", true);
    }
}
