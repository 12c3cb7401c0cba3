namespace FenvoRa
{
	/// <summary>
	/// Property names match the notice's JSON field names, so renaming one changes which field it
	/// binds to when read with Newtonsoft.Json.
	/// </summary>
	public class NoticeData
	{
		public int notice_id { get; set; }

		public string country { get; set; }

		public string notice_type { get; set; }

		public string title { get; set; }

		public string text { get; set; }

		public string image_url { get; set; }

		public string action_type { get; set; }

		public string action_url { get; set; }

		public bool is_read { get; set; }

		public string coupon_code { get; set; }

		public bool coupon_use { get; set; }

		public string item_id { get; set; }

		public string item_type { get; set; }

		/// <summary>
		/// Quantity of the item named by item_id and item_type.
		/// </summary>
		public int item_quantity { get; set; }
	
		public NoticeData()
		{
		}

		/// <summary>
		/// A notice as the server sends it.
		/// </summary>
		public NoticeData(Newtonsoft.Json.Linq.JObject json)
		{
			Newtonsoft.Json.JsonConvert.PopulateObject(json.ToString(), this);
		}

		/// <summary>
		/// 1 for a notice shown in the promotion popup.
		/// </summary>
		public int type { get; set; }

		/// <summary>
		/// Where a tap leads; "/" marks the reward notice of a cross-promotion.
		/// </summary>
		public string link { get; set; }

		// Unix seconds.
		public long startTime { get; set; }

		public long endTime { get; set; }

		/// <summary>
		/// The game the cross-promotion is for.
		/// </summary>
		public string serverName { get; set; }

		public NoticeImage noticeImage { get; set; }

		public NoticeImage[] noticeImages { get; set; }

		public PromReward promReward { get; set; }

		/// <summary>
		/// The notice image's address for each store build.
		/// </summary>
		public class NoticeImage
		{
			public string global { get; set; }

			public string kakao { get; set; }

			public string tw { get; set; }
		}

		/// <summary>
		/// What installing the promoted game gives.
		/// </summary>
		public class PromReward
		{
			public E.ResourceType type { get; set; }

			public int amount { get; set; }
		}
	}
}
