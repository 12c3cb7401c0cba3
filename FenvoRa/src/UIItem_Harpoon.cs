/*
 * Holds references to a harpoon list item's image, outline and lock icon, which OnValidate binds
 * by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItem_Harpoon : MonoBehaviour
{
	/// <summary>
	/// The lock Animator must be on the lockIconImage object itself.
	/// </summary>
	private void OnValidate()
	{
		this.myRectTransform = (RectTransform)base.transform;
		this.contentRectTransform = (RectTransform)this.myRectTransform.Find("contentPivot");
		this.mainImage = this.contentRectTransform.Find("mainImage").GetComponent<Image>();
		this.outline = this.contentRectTransform.Find("outline").GetComponent<Image>();
		this.lockIconImage = this.contentRectTransform.Find("lockIconImage").GetComponent<Image>();
		this.lockIconAnim = this.lockIconImage.GetComponent<Animator>();
	}

	public RectTransform myRectTransform;

	public RectTransform contentRectTransform;

	public Image mainImage;

	public Image outline;

	public Image lockIconImage;

	public Animator lockIconAnim;
}
