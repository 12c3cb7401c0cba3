/*
 * Gathers the game's shared enums, format strings and constants as members nested in the static
 * class E, so other code names them as E.FishState, E.Language and so on. Most enums are labels
 * whose number comes from their position. A few use aliases or explicit values, noted where they
 * occur. ItemConfigContainer and the sprite in Const look up data or assets again on each read
 * rather than holding them. The Gradient in Const is the one object held here, and every reader
 * shares it.
 */
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Because E is a top-level, non-generic static class, it can host the GetTextColor extension
/// method on its nested Language enum.
/// </summary>
[Token(Token = "0x2000281")]
public static class E
{
	/// <summary>
	/// Init and NextStage come after End, so their values are 3 and 4; any code that compares these
	/// states by number treats both as later than End.
	/// </summary>
	[Token(Token = "0x2000283")]
	public enum IngameState
	{
		[Token(Token = "0x4000C7A")]
		Ready,
		[Token(Token = "0x4000C7B")]
		Playing,
		[Token(Token = "0x4000C7C")]
		End,
		Init,
		NextStage
	}

	[Token(Token = "0x2000282")]
	public enum DB_Type
	{
		[Token(Token = "0x4000C75")]
		None,
		[Token(Token = "0x4000C76")]
		Real,
		[Token(Token = "0x4000C77")]
		Pure,
		[Token(Token = "0x4000C78")]
		Temp
	}

	[Token(Token = "0x2000284")]
	public enum FishType
	{
		[Token(Token = "0x4000C7E")]
		Fish_Default,
		[Token(Token = "0x4000C7F")]
		Fish_Special,
		[Token(Token = "0x4000C80")]
		JellyFish,
		[Token(Token = "0x4000C81")]
		Crawler,
		/// <summary>
		/// Normal through EulSquid count on from Crawler (3), as 4 to 7.
		/// </summary>
		Normal,
		Octopus,
		ElectricEel,
		EulSquid
	}

	[Token(Token = "0x2000285")]
	public enum FishSize
	{
		[Token(Token = "0x4000C83")]
		Small,
		[Token(Token = "0x4000C84")]
		Medium,
		[Token(Token = "0x4000C85")]
		Large
	}

	[Token(Token = "0x2000286")]
	public enum FishState
	{
		[Token(Token = "0x4000C87")]
		Idle,
		[Token(Token = "0x4000C88")]
		Dead,
		/// <summary>
		/// Act0 to Act4 hold the values 2 to 6, so the act numbered n is FishState.Act0 + n. Moving
		/// and the members after it follow on from 7.
		/// </summary>
		[Token(Token = "0x4000C89")]
		Act0,
		[Token(Token = "0x4000C8A")]
		Act1,
		[Token(Token = "0x4000C8B")]
		Act2,
		[Token(Token = "0x4000C8C")]
		Act3,
		[Token(Token = "0x4000C8D")]
		Act4,
		Moving,
		Stunned,
		Catched,
		Returning,
		Targeting,
		Swim,
		one,
		two,
		three,
		four,
		/// <summary>
		/// caught (17) is a separate member from Catched (9); the two are not aliases of each
		/// other.
		/// </summary>
		caught
	}

	[Token(Token = "0x2000287")]
	public enum ResourceType
	{
		[Token(Token = "0x4000C8F")]
		Coin,
		[Token(Token = "0x4000C90")]
		Gear,
		ConsumableItem,
		/// <summary>
		/// Gold is a second name for Coin's value 0, so the two compare equal, and Enum.ToString on
		/// that value may return either name.
		/// </summary>
		Gold = Coin,
		BIGFOOT_RUBY,
		BIGFOOT_PEARL
	}

	[Token(Token = "0x2000288")]
	public enum HarpoonState
	{
		[Token(Token = "0x4000C92")]
		Idle,
		[Token(Token = "0x4000C93")]
		Fire,
		[Token(Token = "0x4000C94")]
		Fall,
		[Token(Token = "0x4000C95")]
		Back,
		[Token(Token = "0x4000C96")]
		Wait
	}

	[Token(Token = "0x2000289")]
	public enum PlayerState
	{
		[Token(Token = "0x4000C98")]
		Idle,
		[Token(Token = "0x4000C99")]
		Fire,
		[Token(Token = "0x4000C9A")]
		Pull,
		[Token(Token = "0x4000C9B")]
		Tired,
		[Token(Token = "0x4000C9C")]
		Ready,
		[Token(Token = "0x4000C9D")]
		Down,
		[Token(Token = "0x4000C9E")]
		Landing,
		[Token(Token = "0x4000C9F")]
		Limit,
		[Token(Token = "0x4000CA0")]
		Damaged,
		[Token(Token = "0x4000CA1")]
		Escape,
		[Token(Token = "0x4000CA2")]
		Throw,
		/// <summary>
		/// Dead and Transport follow Throw (10) as 11 and 12.
		/// </summary>
		Dead,
		Transport
	}

	[Token(Token = "0x200028A")]
	public enum CameraState
	{
		[Token(Token = "0x4000CA4")]
		Free,
		[Token(Token = "0x4000CA5")]
		Event,
		[Token(Token = "0x4000CA6")]
		Playing
	}

	[Token(Token = "0x200028B")]
	public enum SceneChangeType
	{
		[Token(Token = "0x4000CA8")]
		Default,
		[Token(Token = "0x4000CA9")]
		Additive,
		[Token(Token = "0x4000CAA")]
		Unload
	}

	[Token(Token = "0x200028C")]
	public enum FisingState
	{
		[Token(Token = "0x4000CAC")]
		Idle,
		[Token(Token = "0x4000CAD")]
		Bite,
		[Token(Token = "0x4000CAE")]
		Fight,
		[Token(Token = "0x4000CAF")]
		Catch,
		[Token(Token = "0x4000CB0")]
		Rest,
		[Token(Token = "0x4000CB1")]
		Doze,
		[Token(Token = "0x4000CB2")]
		TakeOut,
		/// <summary>
		/// FishingStart and FishingFight follow TakeOut (6) as 7 and 8.
		/// </summary>
		FishingStart,
		FishingFight
	}

	[Token(Token = "0x200028D")]
	public enum HomeState
	{
		[Token(Token = "0x4000CB4")]
		FirstStart,
		[Token(Token = "0x4000CB5")]
		Default,
		[Token(Token = "0x4000CB6")]
		HuntBack,
		[Token(Token = "0x4000CB7")]
		ShipUpgrade
	}

	[Token(Token = "0x200028E")]
	public enum Timer
	{
		[Token(Token = "0x4000CB9")]
		Midnight,
		[Token(Token = "0x4000CBA")]
		HomeFishing,
		adven_rest,
		attend,
		honor_rest,
		shield,
		shield_fin,
		expediton,
		seed,
		evt_apple,
		shipsowner,
		buff_expedition_duration,
		lootbox_expedition
	}

	[Token(Token = "0x200028F")]
	public enum ConsumableItem
	{
		/// <summary>
		/// None is -1, so Bait is 0, and default(ConsumableItem) is Bait rather than None.
		/// </summary>
		[Token(Token = "0x4000CBC")]
		None = -1,
		[Token(Token = "0x4000CBD")]
		Bait,
		[Token(Token = "0x4000CBE")]
		Net,
		[Token(Token = "0x4000CBF")]
		Battery,
		/// <summary>
		/// Max is 3 but is not last: Slime and the members after it count on from it, 4 up to
		/// DoubleExp at 19. A loop from Bait up to Max therefore covers only Bait, Net and Battery.
		/// </summary>
		[Token(Token = "0x4000CC0")]
		Max,
		Slime,
		Bomb,
		ChaingyeolGisatti,
		DreamWhale,
		SoongOlYong,
		JungDragon,
		Harpoon,
		OxygenPack,
		LightBomb,
		ColorBomb,
		AutoVac,
		NetSharp,
		SecondShot,
		PowerHarpoonHit,
		DoubleCoin,
		DoubleExp
	}

	[Token(Token = "0x2000290")]
	public enum StoreMenuType
	{
		[Token(Token = "0x4000CC2")]
		None,
		[Token(Token = "0x4000CC3")]
		Airtank,
		[Token(Token = "0x4000CC4")]
		Harpoon,
		[Token(Token = "0x4000CC5")]
		Wormbox,
		[Token(Token = "0x4000CC6")]
		Ship
	}

	[Token(Token = "0x2000291")]
	public enum HarpoonStatus
	{
		[Token(Token = "0x4000CC8")]
		Sharp,
		[Token(Token = "0x4000CC9")]
		Speed,
		[Token(Token = "0x4000CCA")]
		Demand,
		[Token(Token = "0x4000CCB")]
		Hook,
		[Token(Token = "0x4000CCC")]
		Shock,
		[Token(Token = "0x4000CCD")]
		MultiShot,
		[Token(Token = "0x4000CCE")]
		Rope
	}

	[Token(Token = "0x2000292")]
	public enum AudioType
	{
		[Token(Token = "0x4000CD0")]
		SFX,
		/// <summary>
		/// BGM is set to 4, which leaves 1 to 3 unnamed; Master follows it as 5, and SFX stays 0.
		/// </summary>
		[Token(Token = "0x4000CD1")]
		BGM = 4,
		Master
	}

	[Token(Token = "0x2000293")]
	public enum HarpoonType
	{
		[Token(Token = "0x4000CD3")]
		Normal,
		[Token(Token = "0x4000CD4")]
		Shotgun,
		[Token(Token = "0x4000CD5")]
		Homing,
		[Token(Token = "0x4000CD6")]
		Cannon,
		[Token(Token = "0x4000CD7")]
		Special,
		[Token(Token = "0x4000CD8")]
		Harpoon2,
		[Token(Token = "0x4000CD9")]
		Harpoon3,
		[Token(Token = "0x4000CDA")]
		Harpoon4,
		[Token(Token = "0x4000CDB")]
		Harpoon5,
		[Token(Token = "0x4000CDC")]
		Gatling,
		[Token(Token = "0x4000CDD")]
		Rocket
	}

	[Token(Token = "0x2000294")]
	public enum TextType
	{
		[Token(Token = "0x4000CDF")]
		Common,
		[Token(Token = "0x4000CE0")]
		Home,
		[Token(Token = "0x4000CE1")]
		Store,
		[Token(Token = "0x4000CE2")]
		Collection,
		[Token(Token = "0x4000CE3")]
		StageSelect,
		[Token(Token = "0x4000CE4")]
		Ingame,
		[Token(Token = "0x4000CE5")]
		Result,
		[Token(Token = "0x4000CE6")]
		Costume,
		/// <summary>
		/// These upper-case names are separate members from the mixed-case ones: Home is 1 while
		/// HOME is 23, and Costume is 7 while COSTUME is 25. Only a case-sensitive Enum.Parse is
		/// sure to pick the intended one.
		/// </summary>
		BOOST,
		FISH,
		HARPOON,
		QUEST,
		TUTOTIAL,
		MAIL,
		GRADE,
		SPECIES,
		ACHIEVEMENT,
		AWAKENING,
		ATTENDANCE,
		SUBTITLE,
		STAGE,
		TITLE,
		SHOP,
		HOME,
		ERROR,
		COSTUME,
		Korean
	}

	[Token(Token = "0x2000295")]
	public enum ButtonColor
	{
		[Token(Token = "0x4000CE8")]
		Enable,
		[Token(Token = "0x4000CE9")]
		Disable,
		[Token(Token = "0x4000CEA")]
		Equip,
		[Token(Token = "0x4000CEB")]
		Equiping,
		/// <summary>
		/// The lower-case names are aliases of the four values above, not new members, so equipped
		/// == Equip (2). ToString on such a value may return either spelling.
		/// </summary>
		equipped = Equip,
		equiping = Equiping,
		enable = Enable,
		disable = Disable
	}

	[Token(Token = "0x2000296")]
	public enum CollectionState
	{
		[Token(Token = "0x4000CED")]
		None,
		[Token(Token = "0x4000CEE")]
		Find,
		[Token(Token = "0x4000CEF")]
		Catch,
		[Token(Token = "0x4000CF0")]
		KingSize,
		[Token(Token = "0x4000CF1")]
		Done,
		/// <summary>
		/// Wait follows Done (4) as 5.
		/// </summary>
		Wait
	}

	/// <summary>
	/// Size class of a fish, in the order of E.FishSize, with the boss above them.
	/// </summary>
	public enum FishGrade
	{
		/// <summary>
		/// SMALL to LARGE share the numbers 0 to 2 with FishSize's Small to Large, so a cast
		/// between the two enums keeps the size. BOSS (3) has no FishSize counterpart.
		/// </summary>
		SMALL,
		MEDIUM,
		LARGE,
		BOSS
	}

	[Token(Token = "0x2000297")]
	public enum FishExpression
	{
		[Token(Token = "0x4000CF3")]
		Ellipsis,
		[Token(Token = "0x4000CF4")]
		Exclamation,
		[Token(Token = "0x4000CF5")]
		Question,
		Normal,
		Attack,
		Catched,
		Notice,
		Stunned,
		Jeogi,
		Jeolbbeol
	}

	[Token(Token = "0x2000298")]
	public enum DayEvent
	{
		[Token(Token = "0x4000CF7")]
		None,
		[Token(Token = "0x4000CF8")]
		BigFish,
		[Token(Token = "0x4000CF9")]
		MiddleFish,
		[Token(Token = "0x4000CFA")]
		SmallFish,
		[Token(Token = "0x4000CFB")]
		HardFish,
		[Token(Token = "0x4000CFC")]
		SoftFish,
		[Token(Token = "0x4000CFD")]
		BreedingSeason,
		[Token(Token = "0x4000CFE")]
		AbnormalClimate,
		[Token(Token = "0x4000CFF")]
		JellyfishPlague,
		[Token(Token = "0x4000D00")]
		Peace,
		[Token(Token = "0x4000D01")]
		GrowSceason,
		[Token(Token = "0x4000D02")]
		FreshDay,
		[Token(Token = "0x4000D03")]
		GloomyDay,
		/// <summary>
		/// Max is 13, yet Paradise and SodOrder follow it as 14 and 15, so a range that stops at
		/// Max leaves those two out.
		/// </summary>
		[Token(Token = "0x4000D04")]
		Max,
		[Token(Token = "0x4000D05")]
		Paradise,
		SodOrder
	}

	[Token(Token = "0x2000299")]
	public enum AdPlace
	{
		[Token(Token = "0x4000D07")]
		IngameContinue,
		[Token(Token = "0x4000D08")]
		IngameReward,
		[Token(Token = "0x4000D09")]
		Negotiate,
		[Token(Token = "0x4000D0A")]
		Mission,
		[Token(Token = "0x4000D0B")]
		AutoFishing,
		[Token(Token = "0x4000D0C")]
		GearBonus,
		[Token(Token = "0x4000D0D")]
		ShopBonusItem,
		[Token(Token = "0x4000D0E")]
		AquaExpBonus,
		[Token(Token = "0x4000D0F")]
		Test,
		Interstitial,
		Reward,
		C0,
		C1,
		Home,
		Banner,
		AppOpen
	}

	[Token(Token = "0x200029B")]
	public enum MailPaperType
	{
		[Token(Token = "0x4000D16")]
		Text,
		[Token(Token = "0x4000D17")]
		Image,
		/// <summary>
		/// TEXT and IMAGE repeat the values of Text (0) and Image (1).
		/// </summary>
		TEXT = Text,
		IMAGE = Image
	}

	[Token(Token = "0x200029A")]
	public enum RewardVideoState
	{
		[Token(Token = "0x4000D11")]
		None,
		[Token(Token = "0x4000D12")]
		Success,
		[Token(Token = "0x4000D13")]
		Fail_InternetConnection,
		[Token(Token = "0x4000D14")]
		Fail_NoAdsToShow
	}

	[Token(Token = "0x200029C")]
	public enum TutorialState
	{
		[Token(Token = "0x4000D19")]
		Intro,
		[Token(Token = "0x4000D1A")]
		Ingame,
		[Token(Token = "0x4000D1B")]
		Bait,
		[Token(Token = "0x4000D1C")]
		Net,
		[Token(Token = "0x4000D1D")]
		Battery,
		[Token(Token = "0x4000D1E")]
		Meta,
		[Token(Token = "0x4000D1F")]
		Collection,
		[Token(Token = "0x4000D20")]
		Combo,
		[Token(Token = "0x4000D21")]
		Store,
		[Token(Token = "0x4000D22")]
		StoreOut,
		[Token(Token = "0x4000D23")]
		NextIsland,
		[Token(Token = "0x4000D24")]
		DeepSea,
		Tuto_Fish
	}

	[Token(Token = "0x200029D")]
	public enum CatExpression
	{
		[Token(Token = "0x4000D26")]
		Exclamation,
		[Token(Token = "0x4000D27")]
		Ellipsis,
		[Token(Token = "0x4000D28")]
		Fish,
		None,
		Speak,
		LookJustHere
	}

	[Token(Token = "0x200029F")]
	public enum Language
	{
		[Token(Token = "0x4000D3C")]
		Kor,
		[Token(Token = "0x4000D3D")]
		Eng,
		[Token(Token = "0x4000D3E")]
		Jp,
		[Token(Token = "0x4000D3F")]
		Es,
		[Token(Token = "0x4000D40")]
		Chs,
		[Token(Token = "0x4000D41")]
		Cht,
		[Token(Token = "0x4000D42")]
		Ru,
		[Token(Token = "0x4000D43")]
		Tr,
		[Token(Token = "0x4000D44")]
		Fr,
		[Token(Token = "0x4000D45")]
		De,
		/// <summary>
		/// These aliases reuse the short codes' values: English is Eng (1), Japan is Jp (2),
		/// Chinese_Simplified is Chs (4) and Germany is De (9).
		/// </summary>
		Korean = Kor,
		English = Eng,
		Japan = Jp,
		Germany = De,
		Chinese_Simplified = Chs
	}

	[Token(Token = "0x200029E")]
	public enum IAPItem
	{
		[Token(Token = "0x4000D2A")]
		Harpoon_0,
		[Token(Token = "0x4000D2B")]
		Harpoon_1,
		[Token(Token = "0x4000D2C")]
		Harpoon_2,
		[Token(Token = "0x4000D2D")]
		Harpoon_3,
		[Token(Token = "0x4000D2E")]
		Harpoon_4,
		[Token(Token = "0x4000D2F")]
		StarterPack,
		[Token(Token = "0x4000D30")]
		ItemPack,
		[Token(Token = "0x4000D31")]
		Gear_0,
		[Token(Token = "0x4000D32")]
		Gear_1,
		[Token(Token = "0x4000D33")]
		Gear_2,
		[Token(Token = "0x4000D34")]
		Gear_3,
		[Token(Token = "0x4000D35")]
		Gear_4,
		[Token(Token = "0x4000D36")]
		RemoveAD,
		[Token(Token = "0x4000D37")]
		SaleGear_1,
		[Token(Token = "0x4000D38")]
		SaleGear_2,
		[Token(Token = "0x4000D39")]
		RemoveAD2,
		/// <summary>
		/// MAX is 16, one past RemoveAD2, which equals the number of items named before it.
		/// </summary>
		[Token(Token = "0x4000D3A")]
		MAX
	}

	[Token(Token = "0x20002A0")]
	public enum StageName
	{
		[Token(Token = "0x4000D47")]
		Stage0,
		[Token(Token = "0x4000D48")]
		Stage1,
		[Token(Token = "0x4000D49")]
		Stage2,
		[Token(Token = "0x4000D4A")]
		Stage3,
		[Token(Token = "0x4000D4B")]
		Stage4,
		[Token(Token = "0x4000D4C")]
		ETC
	}

	[Token(Token = "0x20002A1")]
	public enum FadeType
	{
		[Token(Token = "0x4000D4E")]
		None,
		[Token(Token = "0x4000D4F")]
		Default,
		[Token(Token = "0x4000D50")]
		Cross,
		[Token(Token = "0x4000D51")]
		OutIn
	}

	[Token(Token = "0x20002A2")]
	public enum ContinueState
	{
		[Token(Token = "0x4000D53")]
		None,
		[Token(Token = "0x4000D54")]
		Ad,
		[Token(Token = "0x4000D55")]
		Money,
		[Token(Token = "0x4000D56")]
		Ignore,
		/// <summary>
		/// NotCount and Count follow Ignore (3) as 4 and 5.
		/// </summary>
		NotCount,
		Count
	}

	[Token(Token = "0x20002A3")]
	public enum TraderState
	{
		[Token(Token = "0x4000D58")]
		Appear,
		[Token(Token = "0x4000D59")]
		Idle,
		Visit,
		DoDance
	}

	[Token(Token = "0x20002A4")]
	public enum ReviewPopupState
	{
		[Token(Token = "0x4000D5B")]
		Default,
		[Token(Token = "0x4000D5C")]
		Fun,
		[Token(Token = "0x4000D5D")]
		Boring,
		[Token(Token = "0x4000D5E")]
		Review,
		[Token(Token = "0x4000D5F")]
		Feedback
	}

	[Token(Token = "0x20002A5")]
	public enum SaveType
	{
		[Token(Token = "0x4000D61")]
		User,
		[Token(Token = "0x4000D62")]
		Harpoon,
		[Token(Token = "0x4000D63")]
		Consumeable,
		[Token(Token = "0x4000D64")]
		Collection,
		[Token(Token = "0x4000D65")]
		Mission,
		[Token(Token = "0x4000D66")]
		Costume,
		[Token(Token = "0x4000D67")]
		Aquarium,
		[Token(Token = "0x4000D68")]
		Adjust,
		/// <summary>
		/// All (8) is a value of its own, not a combination of the others. The enum has no Flags
		/// attribute, and its values run 0 to 8.
		/// </summary>
		[Token(Token = "0x4000D69")]
		All
	}

	[Token(Token = "0x20002A6")]
	public enum MissionState
	{
		[Token(Token = "0x4000D6B")]
		None,
		[Token(Token = "0x4000D6C")]
		Mission,
		[Token(Token = "0x4000D6D")]
		Accept,
		[Token(Token = "0x4000D6E")]
		Accept_Long,
		[Token(Token = "0x4000D6F")]
		Complete,
		[Token(Token = "0x4000D70")]
		Rest
	}

	[Token(Token = "0x20002A7")]
	public enum CursorType
	{
		[Token(Token = "0x4000D72")]
		None,
		[Token(Token = "0x4000D73")]
		New,
		[Token(Token = "0x4000D74")]
		Mission
	}

	[Token(Token = "0x20002A8")]
	public enum CostumeType
	{
		[Token(Token = "0x4000D76")]
		Default,
		[Token(Token = "0x4000D77")]
		Art,
		[Token(Token = "0x4000D78")]
		Dog,
		[Token(Token = "0x4000D79")]
		Suit,
		[Token(Token = "0x4000D7A")]
		Fox,
		[Token(Token = "0x4000D7B")]
		Alien,
		[Token(Token = "0x4000D7C")]
		Chashire,
		[Token(Token = "0x4000D7D")]
		Ragdoll,
		[Token(Token = "0x4000D7E")]
		Tiger,
		[Token(Token = "0x4000D7F")]
		Hyena,
		[Token(Token = "0x4000D80")]
		Rabbit,
		[Token(Token = "0x4000D81")]
		Robot,
		[Token(Token = "0x4000D82")]
		Pirate,
		[Token(Token = "0x4000D83")]
		Panda,
		[Token(Token = "0x4000D84")]
		Mermaid,
		retro,
		Melle,
		Machine,
		Knight,
		Magician,
		Thief,
		Devil,
		CAP,
		/// <summary>
		/// SUIT (23) is a separate member from Suit (3) and differs only in case. retro through
		/// SWEAT count on from Mermaid (14), as 15 to 27.
		/// </summary>
		SUIT,
		FIN,
		GLOVE,
		RUBBER,
		SWEAT
	}

	public enum ClimbingState
	{
		Decline
	}

	public enum TutorialStatus
	{
		ColorBomb,
		AutoVac
	}

	public enum EffectSoundType
	{
		GUN_PULL_ROPE
	}

	public enum Resource
	{
		TrashSprite_Piece,
		NetRope_Pull
	}

	// Formats of the time strings kept in the save (TimeManager parses them with ParseExact).
	public static class E_Format
	{
		/// <summary>
		/// Custom pattern with a 24-hour clock (HH). ParseExact accepts only text that matches it
		/// field for field, so a 12-hour time or a missing seconds field fails.
		/// </summary>
		public const string DateTime = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// A d inside a custom pattern is the day of the month, 1 to 31 without padding, so
		/// ParseExact with this pattern rejects a day value above 31.
		/// </summary>
		public const string DateTimeDay = "d HH:mm:ss";
	}

	public enum AudioKey
	{
		ui_click,
		ui_popup
	}

	public enum EngineState
	{
		NORMAL,
		FROZEN
	}

	public enum TalkType
	{
		Default,
		BigFish
	}

	public enum FishRank
	{
		Normal,
		Rare,
		Epic,
		Legend
	}

	public enum CollectionType
	{
		Fish
	}

	public enum Alarm
	{
		FullBonusFish
	}

	/// <summary>
	/// A tank background, by its AquaBgTable id.
	/// </summary>
	public enum Aquarium
	{
	}

	// Store harpoons by id.
	public enum HarpoonId
	{
		HARPOON_NORMAL,
		HARPOON_NET,
		HARPOON_TRIO,
		HARPOON_GOLDEN,
		HARPOON_FREEZER,
		HARPOON_BUBBLE,
		HARPOON_DINO
	}

	public enum ZoneType
	{
		COMMON
	}

	public enum RewardType
	{
		MONEY,
		HARPOON,
		AIRTANK,
		SHIP
	}

	// A speaker icon's state; Count is the number of states the icon cycles through.
	public enum SoundState
	{
		/// <summary>
		/// With On 0, Off 1 and Custom 2, stepping with (state + 1) % Count visits them in that
		/// order and wraps from Custom back to On.
		/// </summary>
		On,
		Off,
		Custom,
		Count
	}

	public static class Const
	{
		/// <summary>
		/// readonly fixes only the reference. Gradient is a class, so every reader shares this one
		/// instance, and its colour keys can still be changed through it.
		/// </summary>
		public static readonly Gradient GRAPH_COLOR = new Gradient();
		/// <summary>
		/// A const is copied into each calling assembly when that code compiles, so changing it
		/// needs those callers rebuilt.
		/// </summary>
		public const string COMMON_BODY_COSTUME_RES_PATH = "GamePlay/Characters/Costume";
		/// <summary>
		/// Calls Resources.Load on every read, with no caching. The path is relative to a Resources
		/// folder, and the result is null if no Sprite is found there.
		/// </summary>
		public static Sprite COLLECTION_NAME_BOARD_RARE => Resources.Load<Sprite>("UI/collection_name_board_rare");
}

	// The harpoon settings by level, as the store's graph scales them; a level with no harpoon row
	// gives blank settings.
	public static class ItemConfigContainer
	{
		/// <summary>
		/// Looks up dicHarpoonInfo on every call, so DataManager.instance must be set up and its
		/// table filled before first use; nothing is cached between calls.
		/// </summary>
		static HarpoonGun.Info Get(int level)
		{
			HarpoonGun.Info info;
			return DataManager.instance.dicHarpoonInfo.TryGetValue(level, out info) ? info : new HarpoonGun.Info();
		}

		/// <summary>
		/// There are twenty-two fixed levels, 0 to 21, and each read is a fresh lookup. A level
		/// outside this range has no property here, because Get is private.
		/// </summary>
		public static HarpoonGun.Info HARPOON_ITEM0 => Get(0);
		public static HarpoonGun.Info HARPOON_ITEM1 => Get(1);
		public static HarpoonGun.Info HARPOON_ITEM2 => Get(2);
		public static HarpoonGun.Info HARPOON_ITEM3 => Get(3);
		public static HarpoonGun.Info HARPOON_ITEM4 => Get(4);
		public static HarpoonGun.Info HARPOON_ITEM5 => Get(5);
		public static HarpoonGun.Info HARPOON_ITEM6 => Get(6);
		public static HarpoonGun.Info HARPOON_ITEM7 => Get(7);
		public static HarpoonGun.Info HARPOON_ITEM8 => Get(8);
		public static HarpoonGun.Info HARPOON_ITEM9 => Get(9);
		public static HarpoonGun.Info HARPOON_ITEM10 => Get(10);
		public static HarpoonGun.Info HARPOON_ITEM11 => Get(11);
		public static HarpoonGun.Info HARPOON_ITEM12 => Get(12);
		public static HarpoonGun.Info HARPOON_ITEM13 => Get(13);
		public static HarpoonGun.Info HARPOON_ITEM14 => Get(14);
		public static HarpoonGun.Info HARPOON_ITEM15 => Get(15);
		public static HarpoonGun.Info HARPOON_ITEM16 => Get(16);
		public static HarpoonGun.Info HARPOON_ITEM17 => Get(17);
		public static HarpoonGun.Info HARPOON_ITEM18 => Get(18);
		public static HarpoonGun.Info HARPOON_ITEM19 => Get(19);
		public static HarpoonGun.Info HARPOON_ITEM20 => Get(20);
		public static HarpoonGun.Info HARPOON_ITEM21 => Get(21);
	}

	/// <summary>
	/// Text colour of a language button: English buttons are drawn dark, the others light.
	/// </summary>
	public static Color GetTextColor(this Language language)
	{
		// Language.English has the same value as Eng (1), so both get the grey Color(0.2, 0.2,
		// 0.2) with alpha 1. Every other value, including unnamed ones, gets Color.white.
		return language == Language.English ? new Color(0.2f, 0.2f, 0.2f) : Color.white;
	}

	public static class ConstInfo
	{
		/// <summary>
		/// Like the costume path in Const, this 30 is copied into callers when they compile, so a
		/// new value needs them rebuilt.
		/// </summary>
		public const int PREMIUM_DURATION = 30;
	}

	public enum GoalEvent
	{
		PREMIUM_SIZE,
		COLLECTION,
	}

	public enum FishID
	{
		/// <summary>
		/// The values are set to match the number in each name, so a numeric fish id of 45, 46 or
		/// 47 casts straight to these members. Any other id casts to an unnamed value.
		/// </summary>
		Fish45_Octopus_Normal = 45,
		Fish46_Octopus_Angry = 46,
		Fish47_Octopus_Sad = 47
	}
}
