/*
 * Fills one caught-fish row from an Info value. SetInfo stores the struct, sets the fish icon and
 * the base currency icon, writes count, price and max size through ConvertBigNum, and shows the
 * new badge from isNew. OnValidate fills the references by child name in the editor, so SetInfo
 * depends on it having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItem_CatchFish : MonoBehaviour
{
	/// <summary>
	/// Fills one caught-fish row; info_id must be known to FishCollectionManager, since its icon is
	/// read without a check.
	/// </summary>
	public void SetInfo(UIItem_CatchFish.Info _info)
	{
		this.info = _info;
		this.fishIconImage.sprite = CollectionManager.instance.GetInfoWithID(this.info.info_id).icon;
		this.priceIconImage.sprite = CurrencyHelper.GetIconWithCurrencyType(MoneyManager.getInstance.getBaseCurrencyType());
		// Count and price are ints widened to long, so nothing is lost in the cast.
		this.fishCountText.text = MyUtill.ConvertBigNum((long)this.info.count, "", true);
		this.priceText.text = MyUtill.ConvertBigNum((long)this.info.price, "", true);
		// max_size goes through the double overload of ConvertBigNum while count and price go
		// through the long one.
		this.maxSizeText.text = MyUtill.ConvertBigNum((double)this.info.max_size, "", true);
		// Reads the parameter rather than this.info; both hold the same value after the assignment
		// above.
		this.newIconRt.gameObject.SetActive(_info.isNew);
	}

	private void OnValidate()
	{
		this.myRectTransform = (RectTransform)base.transform;
		// The fish icon is found under pivotItem, while the other children sit directly on the
		// row.
		this.fishPivot = (RectTransform)this.myRectTransform.Find("pivotItem");
		this.fishIconImage = this.fishPivot.Find("iconImage").GetComponent<Image>();
		this.priceIconImage = this.myRectTransform.Find("priceIconImage").GetComponent<Image>();
		this.fishCountText = this.myRectTransform.Find("fishCountText").GetComponent<Text>();
		this.priceText = this.myRectTransform.Find("priceText").GetComponent<Text>();
		this.maxSizeText = this.myRectTransform.Find("maxSizeText").GetComponent<Text>();
		this.newIconRt = (RectTransform)this.myRectTransform.Find("newIconImage");
	}

	public UIItem_CatchFish.Info info;

	public RectTransform myRectTransform;

	public RectTransform fishPivot;

	public Image fishIconImage;

	public Image priceIconImage;

	public Text fishCountText;

	public Text priceText;

	public Text maxSizeText;

	public RectTransform newIconRt;

	public struct Info
	{
		/// <summary>
		/// A default Info skips this constructor and has info_id 0, which SetInfo would still look
		/// up.
		/// </summary>
		public Info(int _info_id, int _count, float _max_size, int _price, bool _isNew)
		{
			this.info_id = _info_id;
			this.count = _count;
			this.max_size = _max_size;
			this.price = _price;
			this.isNew = _isNew;
		}

		public int info_id;

		public int count;

		public float max_size;

		public int price;

		public bool isNew;
	}
}
