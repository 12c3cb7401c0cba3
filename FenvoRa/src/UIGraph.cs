/*
 * Draws a five-stat comparison graph for harpoon guns: sharpness, multi-catch interval, hook
 * delay, rope length and upgrade price. SetMaxValues fills static maxima from the harpoon config
 * entries, and those maxima are shared by every instance. SetGraph and SetGraphGap divide each
 * stat by its maximum and hand the ratios to SetGap. SetGap turns each ratio into anchor and
 * position values for a line's RectTransforms, then rotates and stretches the line Image.
 * SetMaxValues must run before either graph call, since until then the maxima are 0 and the ratios
 * become infinity or NaN.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIGraph : MonoBehaviour
{
	public static void SetMaxValues()
	{
		// Takes the largest item_value over HARPOON_ITEM0 to HARPOON_ITEM21. SetGraph divides each
		// gun's sharp by this value.
		UIGraph.MAX_SHARP = Mathf.Max(E.ItemConfigContainer.HARPOON_ITEM0.item_value, E.ItemConfigContainer.HARPOON_ITEM1.item_value, E.ItemConfigContainer.HARPOON_ITEM2.item_value, E.ItemConfigContainer.HARPOON_ITEM3.item_value, E.ItemConfigContainer.HARPOON_ITEM4.item_value, E.ItemConfigContainer.HARPOON_ITEM5.item_value, E.ItemConfigContainer.HARPOON_ITEM6.item_value, E.ItemConfigContainer.HARPOON_ITEM7.item_value, E.ItemConfigContainer.HARPOON_ITEM8.item_value, E.ItemConfigContainer.HARPOON_ITEM9.item_value, E.ItemConfigContainer.HARPOON_ITEM10.item_value, E.ItemConfigContainer.HARPOON_ITEM11.item_value, E.ItemConfigContainer.HARPOON_ITEM12.item_value, E.ItemConfigContainer.HARPOON_ITEM13.item_value, E.ItemConfigContainer.HARPOON_ITEM14.item_value, E.ItemConfigContainer.HARPOON_ITEM15.item_value, E.ItemConfigContainer.HARPOON_ITEM16.item_value, E.ItemConfigContainer.HARPOON_ITEM17.item_value, E.ItemConfigContainer.HARPOON_ITEM18.item_value, E.ItemConfigContainer.HARPOON_ITEM19.item_value, E.ItemConfigContainer.HARPOON_ITEM20.item_value, E.ItemConfigContainer.HARPOON_ITEM21.item_value);
		UIGraph.MAX_INTERVAL = Mathf.Max(E.ItemConfigContainer.HARPOON_ITEM0.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM1.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM2.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM3.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM4.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM5.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM6.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM7.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM8.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM9.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM10.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM11.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM12.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM13.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM14.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM15.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM16.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM17.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM18.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM19.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM20.multi_catch_time, E.ItemConfigContainer.HARPOON_ITEM21.multi_catch_time);
		// Unlike the other maxima, this reads the hook_delay of HARPOON_ITEM21 alone instead of
		// taking a maximum across items.
		UIGraph.MAX_SPEED = E.ItemConfigContainer.HARPOON_ITEM21.hook_delay;
		// Calls CalcMaxRope once per config entry, so this builds and initialises 22 HarpoonGun
		// objects just to read their maxRope.
		UIGraph.MAX_ROPE = Mathf.Max(new float[]
		{
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM0),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM1),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM2),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM3),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM4),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM5),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM6),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM7),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM8),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM9),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM10),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM11),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM12),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM13),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM14),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM15),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM16),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM17),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM18),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM19),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM20),
			UIGraph.CalcMaxRope(E.ItemConfigContainer.HARPOON_ITEM21)
		});
		// Only ITEM0 to ITEM19 feed this maximum. A larger upgrade_price from another entry gives
		// a ratio above 1, and SetGap does not clamp it.
		UIGraph.MAX_DEMAND = Mathf.Max(new float[]
		{
			E.ItemConfigContainer.HARPOON_ITEM0.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM1.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM2.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM3.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM4.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM5.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM6.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM7.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM8.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM9.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM10.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM11.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM12.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM13.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM14.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM15.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM16.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM17.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM18.upgrade_price,
			E.ItemConfigContainer.HARPOON_ITEM19.upgrade_price
		});
	}

	/// <summary>
	/// Passes 0 as every target ratio. A ratio of 0 gives a fraction of 0.0290229 + 0.513226485 =
	/// 0.5422494, so each line's point sits at the same spot for any data. Only the speed row uses
	/// the reversed mapping here.
	/// </summary>
	public void SetGraph(HarpoonGun.Info data, HarpoonGun.Info targetLv)
	{
		this.SetGap(this.line_sharp, data.sharp / UIGraph.MAX_SHARP, this.line_sharp_RT, 0f, this.line_sharp_lv_RT, targetLv.sharp / UIGraph.MAX_SHARP, false);
		this.SetGap(this.line_interval, data.multi_catch_time / UIGraph.MAX_INTERVAL, this.line_interval_RT, 0f, this.line_interval_lv_RT, targetLv.multi_catch_time / UIGraph.MAX_INTERVAL, false);
		this.SetGap(this.line_speed, data.hook_delay / UIGraph.MAX_SPEED, this.line_speed_RT, 0f, this.line_speed_lv_RT, targetLv.hook_delay / UIGraph.MAX_SPEED, true);
		this.SetGap(this.line_rope, this.GetMaxRope(data) / UIGraph.MAX_ROPE, this.line_rope_RT, 0f, this.line_rope_lv_RT, this.GetMaxRope(targetLv) / UIGraph.MAX_ROPE, false);
		this.SetGap(this.line_demand, data.upgrade_price / UIGraph.MAX_DEMAND, this.line_demand_RT, 0f, this.line_demand_lv_RT, targetLv.upgrade_price / UIGraph.MAX_DEMAND, false);
	}

	/// <summary>
	/// Same rows as SetGraph, but the target values come from a second Info, and one isReverse flag
	/// applies to all five rows.
	/// </summary>
	public void SetGraphGap(HarpoonGun.Info origin, HarpoonGun.Info target, HarpoonGun.Info targetLv, bool isReverse = false)
	{
		this.SetGap(this.line_sharp, origin.sharp / UIGraph.MAX_SHARP, this.line_sharp_RT, target.sharp / UIGraph.MAX_SHARP, this.line_sharp_lv_RT, targetLv.sharp / UIGraph.MAX_SHARP, isReverse);
		this.SetGap(this.line_interval, origin.multi_catch_time / UIGraph.MAX_INTERVAL, this.line_interval_RT, target.multi_catch_time / UIGraph.MAX_INTERVAL, this.line_interval_lv_RT, targetLv.multi_catch_time / UIGraph.MAX_INTERVAL, isReverse);
		this.SetGap(this.line_speed, origin.hook_delay / UIGraph.MAX_SPEED, this.line_speed_RT, target.hook_delay / UIGraph.MAX_SPEED, this.line_speed_lv_RT, targetLv.hook_delay / UIGraph.MAX_SPEED, isReverse);
		this.SetGap(this.line_rope, this.GetMaxRope(origin) / UIGraph.MAX_ROPE, this.line_rope_RT, this.GetMaxRope(target) / UIGraph.MAX_ROPE, this.line_rope_lv_RT, this.GetMaxRope(targetLv) / UIGraph.MAX_ROPE, isReverse);
		this.SetGap(this.line_demand, origin.upgrade_price / UIGraph.MAX_DEMAND, this.line_demand_RT, target.upgrade_price / UIGraph.MAX_DEMAND, this.line_demand_lv_RT, targetLv.upgrade_price / UIGraph.MAX_DEMAND, isReverse);
	}

	/// <summary>
	/// Each ratio maps to a fraction of 0.0290229 + 0.513226485 × (1 − ratio). A ratio of 1 gives
	/// 0.0290229, 0.5 gives 0.2856361 and 0 gives 0.5422494. Higher stats therefore give smaller
	/// fractions, and ratios outside 0–1 fall outside that band.
	/// </summary>
	private void SetGap(Image originLine, float originAlpha, RectTransform targetRT, float targetAlpha, RectTransform targetLvRT, float targetLvAlpha, bool isReverse = false)
	{
		float originFraction = 0.0290229f + 0.513226485f * (1f - originAlpha);
		float targetFraction = 0.0290229f + 0.513226485f * (1f - targetAlpha);
		float targetLvFraction = 0.0290229f + 0.513226485f * (1f - targetLvAlpha);
		if (isReverse)
		{
			// With isReverse, the lerp uses 1 − fraction, which flips the direction. A ratio of 1
			// lands at about −514.7 and a ratio of 0 at about −747.9. Both the anchor heights
			// below also use 1 − originFraction.
			targetRT.anchoredPosition = new Vector2(0f, Mathf.LerpUnclamped(-955.9f, -501.5f, 1f - targetFraction));
			targetRT.anchorMax = new Vector2(0.5f, 1f - originFraction);
			targetRT.anchorMin = new Vector2(0.5f, 1f - originFraction);
			targetLvRT.anchoredPosition = new Vector2(0f, Mathf.LerpUnclamped(-955.9f, -501.5f, 1f - targetLvFraction));
			targetLvRT.anchorMax = new Vector2(0.5f, 1f - originFraction);
			targetLvRT.anchorMin = new Vector2(0.5f, 1f - originFraction);
		}
		else
		{
			// The lerp gives y = −955.9 + 454.4 × fraction. A ratio of 1 gives about −942.7 and a
			// ratio of 0 gives about −709.5. The origin fraction is applied below as the vertical
			// anchor of both RectTransforms.
			targetRT.anchoredPosition = new Vector2(0f, Mathf.LerpUnclamped(-955.9f, -501.5f, targetFraction));
			targetRT.anchorMax = new Vector2(0.5f, originFraction);
			targetRT.anchorMin = new Vector2(0.5f, originFraction);
			targetLvRT.anchoredPosition = new Vector2(0f, Mathf.LerpUnclamped(-955.9f, -501.5f, targetLvFraction));
			targetLvRT.anchorMax = new Vector2(0.5f, originFraction);
			targetLvRT.anchorMin = new Vector2(0.5f, originFraction);
		}
		// This must come after the positions above are written, because it reads
		// targetRT.anchoredPosition. The angle is the atan2 of the difference in anchoredPosition,
		// and 57.29578 converts radians to degrees.
		originLine.rectTransform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(targetRT.anchoredPosition.y - originLine.rectTransform.anchoredPosition.y, targetRT.anchoredPosition.x - originLine.rectTransform.anchoredPosition.x) * 57.29578f);
		// Only the width changes to the distance between the two anchoredPositions; the line keeps
		// its height.
		float lineLength = Vector2.Distance(originLine.rectTransform.anchoredPosition, targetRT.anchoredPosition);
		originLine.rectTransform.sizeDelta = new Vector2(lineLength, originLine.rectTransform.sizeDelta.y);
	}

	private float GetMaxRope(HarpoonGun.Info info)
	{
		return UIGraph.CalcMaxRope(info);
	}

	/// <summary>
	/// Each call creates a fresh HarpoonGun through PlayerController.Create, initialises it from
	/// the Info fields in the common zone, and returns its maxRope. A SetGraph call does this twice
	/// and a SetGraphGap call three times.
	/// </summary>
	private static float CalcMaxRope(HarpoonGun.Info info)
	{
		HarpoonGun harpoonGun = PlayerController.Create(E.ZoneType.COMMON, E.HarpoonType.Normal);
		harpoonGun.Init(info.fishing_power, info.multi_catch_count, info.hook_delay, info.multi_catch_time, E.ZoneType.COMMON, info.price, null, 0f, 0, 0, 0, null, info.max_single_catch, E.HarpoonType.Normal, null);
		return harpoonGun.maxRope;
	}

	/// <summary>
	/// Unity calls this in the editor when the component loads or an Inspector value changes. It
	/// finds children by exact name, so a renamed child makes Find return null and the GetComponent
	/// call after it throw.
	/// </summary>
	private void OnValidate()
	{
		this.lineColor = E.Const.GRAPH_COLOR;
		this.line_sharp = base.transform.Find("line_sharp").GetComponent<Image>();
		this.line_interval = base.transform.Find("line_interval").GetComponent<Image>();
		this.line_speed = base.transform.Find("line_speed").GetComponent<Image>();
		this.line_rope = base.transform.Find("line_rope").GetComponent<Image>();
		this.line_demand = base.transform.Find("line_demand").GetComponent<Image>();
		this.line_sharp_RT = (RectTransform)this.line_sharp.transform;
		this.line_interval_RT = (RectTransform)this.line_interval.transform;
		this.line_speed_RT = (RectTransform)this.line_speed.transform;
		this.line_rope_RT = (RectTransform)this.line_rope.transform;
		this.line_demand_RT = (RectTransform)this.line_demand.transform;
		// Each row's level marker is a child named line_lv under that row's line. The cast to
		// RectTransform fails if that child isn't a UI element.
		this.line_sharp_lv_RT = (RectTransform)this.line_sharp.transform.Find("line_lv");
		this.line_interval_lv_RT = (RectTransform)this.line_interval.transform.Find("line_lv");
		this.line_speed_lv_RT = (RectTransform)this.line_speed.transform.Find("line_lv");
		this.line_rope_lv_RT = (RectTransform)this.line_rope.transform.Find("line_lv");
		this.line_demand_lv_RT = (RectTransform)this.line_demand.transform.Find("line_lv");
	}

	public Gradient lineColor;

	public RectTransform myRectTransform;

	public Image line_sharp;

	public Image line_interval;

	public Image line_speed;

	public Image line_rope;

	public Image line_demand;

	public RectTransform line_sharp_RT;

	public RectTransform line_interval_RT;

	public RectTransform line_speed_RT;

	public RectTransform line_rope_RT;

	public RectTransform line_demand_RT;

	public RectTransform line_sharp_lv_RT;

	public RectTransform line_interval_lv_RT;

	public RectTransform line_speed_lv_RT;

	public RectTransform line_rope_lv_RT;

	public RectTransform line_demand_lv_RT;

	/// <summary>
	/// These are static and written only by SetMaxValues, so every UIGraph shares them.
	/// </summary>
	private static float MAX_SHARP;

	private static float MAX_INTERVAL;

	private static float MAX_SPEED;

	private static float MAX_ROPE;

	private static float MAX_DEMAND;

	/// <summary>
	/// SetGap writes −501.5 and −955.9 as literals, so changing these constants does not move the
	/// graph.
	/// </summary>
	private const float MAX_YPOS = -501.5f;

	private const float MIN_YPOS = -955.9f;

	public List<FlatButton> buttons = new List<FlatButton>();

	public FlatButton current;

	// Selects the button, as a scroll to it would.
	public void JumpToButton(FlatButton button)
	{
		this.current = button;
	}
}
