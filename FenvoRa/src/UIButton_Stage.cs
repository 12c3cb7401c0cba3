/*
 * Unity component holding references to a stage button's rect, name text, tag image, stage image,
 * lock icon parts and line transforms.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButton_Stage : MonoBehaviour
{
    public RectTransform myRectTransfom;
    public Text nameText;
    public Image nameTagImage;
    public Image stageImage;
    public Animator lockIconAnimator;
    public Image lockIconBackground;
    public GameObject lockIconGameobject;
    public RectTransform[] lineObjects;
}
