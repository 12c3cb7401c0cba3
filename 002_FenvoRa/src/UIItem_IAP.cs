using UnityEngine;
using UnityEngine.UI;

public class UIItem_IAP : MonoBehaviour
{
	public bool SetText
	{
		get
		{
			return this._setText;
		}
	}

	/// <summary>
	/// Saves the button's color at Awake so SetToInitColor can restore it after it has been tinted.
	/// </summary>
	private void Awake()
	{
		this._initColor = this.buttonImage.color;
	}

	public void SetToInitColor()
	{
		this.buttonImage.color = this._initColor;
	}

	[SerializeField]
	private bool _setText = true;

	public Text titleText;

	public Text priceText;

	public ParticleSystem particle;

	public Image buttonImage;

	private Color _initColor;
}
