/*
 * Drives one selectable cell in a shop grid. Its setters return the cell, so a caller can chain
 * them when filling it in. Awake wires the child "Button" to OnClick, which passes the stored id
 * to the callback given to SetOnClick. MeetFilter uses FilterIndex and Acquired to decide whether
 * the cell passes a filter.
 */
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopCell : MonoBehaviour {
	
	public int FilterIndex { get; private set; }
	public bool Acquired { get; private set; }
	public bool Alive { get; set; }
	[SerializeField]
	private Image _selectMarker, _cellImage;
	private int _id;
	private System.Action<int> _onClick;
	/// <summary>
	/// Base sizeDelta for the image. Portrait sprites take 20 more off the width and landscape
	/// sprites take 20 more off the height.
	/// </summary>
	private readonly Vector2 CELL_IMAGE_INIT_SIZE_DELTA = new Vector2(-10, -10);

	private void Awake()
	{
		GameObject button = gameObject.FindChild("Button");
		if (button != null)
		{
			button.GetComponent<Button>().onClick.AddListenerOnce(OnClick);
		}
	}

	public bool MeetFilter(AquariumShopFilter filter)
	{
		// NONE shows every cell; otherwise a cell passes when it is in the filter, and acquired when
		// the filter asks for acquired ones only.
		return filter == AquariumShopFilter.NONE || filter.Contains(FilterIndex) && (Acquired || !filter.acquireOnly);
	}

	public AquariumShopCell SetOnClick(System.Action<int> onClick)
	{
		_onClick = onClick;
		return this;
	}

	public AquariumShopCell SetClickId(int id)
	{
		_id = id;
		return this;
	}

	public AquariumShopCell SetSprite(Sprite sprite)
	{
		_cellImage.sprite = sprite;
		// The shape comes from the sprite's name; for example, "_portrait" gives (-30, -10). A
		// name with none of the three tags leaves whatever sizeDelta the previous sprite set.
		if (sprite.name.Contains("_square"))
		{
			_cellImage.GetComponent<RectTransform>().sizeDelta = CELL_IMAGE_INIT_SIZE_DELTA;
		}
		else if (sprite.name.Contains("_portrait"))
		{
			_cellImage.GetComponent<RectTransform>().sizeDelta = CELL_IMAGE_INIT_SIZE_DELTA + new Vector2(-20, 0);
		}
		else if (sprite.name.Contains("_landscape"))
		{
			_cellImage.GetComponent<RectTransform>().sizeDelta = CELL_IMAGE_INIT_SIZE_DELTA + new Vector2(0, -20);
		}
		return this;
	}

	public AquariumShopCell SetSelect(bool select)
	{
		_selectMarker.enabled = select;
		return this;
	}

	public AquariumShopCell SetFilterIndex(int index)
	{
		FilterIndex = index;
		return this;
	}

	public AquariumShopCell SetMaterial(Material material)
	{
		_cellImage.material = material;
		return this;
	}

	public AquariumShopCell SetAcquired(bool value)
	{
		Acquired = value;
		return this;
	}

	public AquariumShopCell SetAlpha(float value)
	{
		// Color is a struct, so it is copied, its alpha is changed, and it is assigned back; the
		// RGB tint is kept.
		Color color = _cellImage.color;
		color.a = value;
		_cellImage.color = color;
		return this;
	}

	public void OnClick()
	{
		// SetOnClick must have been called before the first click, since _onClick is invoked
		// without a check.
		_onClick(_id);
	}

}
