namespace FenvoRa.SDK.Models
{
    /// <summary>
    /// Property names keep snake_case and short ids as they stand, matching the field names of the
    /// data.
    /// </summary>
    public class Player
    {
        public string pid { get; set; }
        public string platform { get; set; }
        public string uid { get; set; }
        public string email { get; set; }
        public string photo { get; set; }
        public string sid { get; set; }
        public string aid { get; set; }
        public string token { get; set; }
        public string user_id { get; set; }
        public string name { get; set; }
        public string lid { get; set; }

        /// <summary>
        /// Nullable so an absent dormant flag stays null rather than reading as false; check
        /// HasValue before use.
        /// </summary>
        public bool? is_dormant { get; set; }

        /// <summary>
        /// The signed-in player is its own authorizer (pid, uid, sid, token) and user info (name).
        /// </summary>
        public Player authorizer { get { return this; } }
        public Player userInfo { get { return this; } }
    }
}
