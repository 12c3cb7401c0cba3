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
	}
}
