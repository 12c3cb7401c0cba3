/// <summary>
/// Ids of the texts the menus show, in Global's text table.
/// </summary>
public static class TextID
{
    public static class GameText
    {
        /// <summary>
        /// Consecutive ids, 40200 to 40218. Being const, they are copied into callers at compile
        /// time, so a change needs those callers rebuilt.
        /// </summary>
        public const int Menu_Option = 40200;
        public const int Menu_Leaderboard = 40201;
        public const int Menu_Linked = 40202;
        public const int Menu_NotLink = 40203;
        public const int Menu_Community = 40204;
        public const int Menu_QnA = 40205;
        public const int Menu_EULA = 40206;
        public const int Menu_Restore_Get_Desc = 40207;
        public const int Desc_Pay_Retore = 40208;
        public const int Desc_Ask_Restore = 40209;
        public const int Desc_DoneRestore = 40210;
        public const int Desc_Purchasing = 40211;
        public const int Popup_Wait_Retry = 40212;
        public const int Title_Change_Language = 40213;
        public const int Desc_Change_Language = 40214;
        public const int Desc_Changed_Language = 40215;
        public const int Desc_LanChanging = 40216;
        public const int Desc_PurchaseFail = 40217;
        public const int Desc_NotEnoughMoney = 40218;
    }
}
