namespace FenvoRa.SDK.Models
{
	// Token: 0x0200000B RID: 11
	public class Notice
	{
		// Token: 0x17000013 RID: 19
		public int notice_id { get; set; }

		// Token: 0x17000014 RID: 20
		public string country { get; set; }

		// Token: 0x17000015 RID: 21
		public string notice_type { get; set; }

		// Token: 0x17000016 RID: 22
		public string title { get; set; }

		// Token: 0x17000017 RID: 23
		public string text { get; set; }

		// Token: 0x17000018 RID: 24
		public string image_url { get; set; }

		// Token: 0x17000019 RID: 25
		public string action_type { get; set; }

		// Token: 0x1700001A RID: 26
		public string action_url { get; set; }

		// Token: 0x1700001B RID: 27
		public bool is_read { get; set; }

		// Token: 0x1700001C RID: 28
		public string coupon_code { get; set; }

		// Token: 0x1700001D RID: 29
		public bool coupon_use { get; set; }

		// Token: 0x1700001E RID: 30
		public string item_id { get; set; }

		// Token: 0x1700001F RID: 31
		public string item_type { get; set; }

		// Token: 0x17000020 RID: 32
		public int item_quantity { get; set; }
	}
}
