/// <summary>
/// Static configuration for the game: per-platform identifiers for ads, analytics, social sign-in
/// and stores, the catalogue of purchasable characters, and the leaderboard and achievement
/// definitions. The class has no methods and never chooses a platform itself; it only offers
/// parallel groups of values for iOS, Android, Amazon and Amazon Underground, plus house ad links
/// for Windows, Windows Phone and the web. The const members are copied into each caller at compile
/// time, so changing one means rebuilding every caller. The static fields and the three object
/// arrays are created once, when the class is first used, and stay writable for the rest of the
/// run.
/// </summary>
public class AVAppConstants
{
	/// <summary>
	/// Unlike most members this is a plain static int, not a const, so any code can change it at
	/// runtime and every later reader sees the new value. Only the starting value of 64 is fixed
	/// here.
	/// </summary>
	public static int PreferredPicSize = 64;
	
	/// <summary>
	/// Like every const in this class, the literal is compiled into the code that reads it rather
	/// than looked up here at runtime.
	/// </summary>
	public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// A const display string, so a rename only reaches callers once they are rebuilt.
	/// </summary>
	public const string appReferralName = "Pet Run";

	/// <summary>
	/// Start of the iOS group. Its members match the Android group below role for role, with the
	/// app id in place of the Google Play id. Android also adds a package name, a package id and an
	/// in-app purchase key that have no iOS counterpart here.
	/// </summary>
	public const string iOSAppId = "YOUR_IOS_APP_ID";
	/// <summary>
	/// Banner and interstitial ad units are separate ids, so each ad format can be configured on
	/// its own.
	/// </summary>
	public const string iOSAdMobKey = "YOUR_IOS_ADMOB_BANNER_ID";
	public const string iOSAdMobInterstitialKey = "YOUR_IOS_ADMOB_INTERSTITIAL_ID";
	/// <summary>
	/// The house ad link is a full URL. Each store build has its own link, and these are kept apart
	/// as separate per-platform constants.
	/// </summary>
	public const string iOSHouseAdLink = "https://promo.example/a/ad/56.xml/true";
	public const string iOSGoogleAnalyticsId = "YOUR_IOS_GOOGLE_ANALYTICS_ID";
	/// <summary>
	/// The iOS HeyZap member is named ...Key, while the Android one is ...AppKey, so code that
	/// looks members up by name must allow for the difference.
	/// </summary>
	public const string iOSHeyZapKey = "YOUR_IOS_HEYZAP_KEY";
	public const string iOSAdColonyAppKey = "";
	/// <summary>
	/// This is a static array, not a const, because C# const only covers primitive types and
	/// strings. Both the array reference and its elements can be replaced at runtime. iOS lists two
	/// zones, in this order.
	/// </summary>
	public static string[] iOSAdColonyZones = {
		"YOUR_IOS_ADCOLONY_ZONE_1",
		"YOUR_IOS_ADCOLONY_ZONE_2",
	};

	/// <summary>
	/// The Unity Ads app key pairs with the zone key on the next line.
	/// </summary>
	public const string iOSUnityAdsKey = "YOUR_IOS_UNITY_ADS_KEY";
	/// <summary>
	/// The zone key is the same literal as AndroidUnityAdZoneKey, so both platforms ask for a zone
	/// of the same name.
	/// </summary>
	public const string iOSUnityAdZoneKey = "rewardedVideoZone";
	public const string iOSFacebookAdID = "YOUR_IOS_FACEBOOK_AD_ID";

	/// <summary>
	/// The dotted package name is a separate literal from the slash-separated package id on the
	/// next line, so editing one does not update the other.
	/// </summary>
	public const string AndroidPackageName = "com.torriro.smashycity";
	public const string AndroidPackageId = "com/torriro/testgame";

	/// <summary>
	/// This is static rather than const, so unlike the Android ids around it, it can be reassigned
	/// at runtime and callers read its current value.
	/// </summary>
	public static string AndroidGooglePlayId = "YOUR_GOOGLE_PLAY_APP_ID";
	/// <summary>
	/// This is the Android counterpart of iOSAdMobKey. The interstitial id follows, as in the iOS
	/// group.
	/// </summary>
	public const string AndroidAdMobKey = "YOUR_ANDROID_ADMOB_BANNER_ID";
	public const string AndroidAdMobInterstitialKey = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
	/// <summary>
	/// This is the Android house ad URL, kept separate from the iOS and Amazon ones.
	/// </summary>
	public const string AndroidHouseAdLink = "http://promo.example/a/ad/57.xml/true";
	public const string AndroidGoogleAnalyticsId = "YOUR_ANDROID_GOOGLE_ANALYTICS_ID";
	/// <summary>
	/// The Android HeyZap member is named ...AppKey, unlike iOSHeyZapKey.
	/// </summary>
	public const string AndroidHeyZapAppKey = "YOUR_ANDROID_HEYZAP_KEY";
	public const string AndroidAdColonyAppKey = "";
	/// <summary>
	/// Within this group the Unity Ads zone key comes before the app key, the reverse of the iOS
	/// order. The pairing is by name, not by position.
	/// </summary>
	public const string AndroidUnityAdZoneKey = "rewardedVideoZone";
	public const string AndroidUnityAdsKey = "YOUR_ANDROID_UNITY_ADS_KEY";
	public const string AndroidFacebookAdID = "YOUR_ANDROID_FACEBOOK_AD_ID";
	/// <summary>
	/// The Android zone list has two entries. Like the other zone arrays it is a mutable static
	/// array, so its contents are whatever was last written to it.
	/// </summary>
	public static string[] AndroidAdColonyZones = {
		"YOUR_ANDROID_ADCOLONY_ZONE_1",
		"YOUR_ANDROID_ADCOLONY_ZONE_2",
	};

	/// <summary>
	/// Start of the Amazon group. It has AdMob, house ad, analytics and AdColony settings, but no
	/// HeyZap, Unity Ads or Facebook ad ids appear for it.
	/// </summary>
	public const string AmazonPackageName = "com.torriro.smashycityamazon";
	public const string AmazonAdMobKey = "YOUR_AMAZON_ADMOB_BANNER_ID";
	public const string AmazonAdMobInterstitialKey = "YOUR_AMAZON_ADMOB_INTERSTITIAL_ID";
	public const string AmazonHouseAdLink = "http://promo.example/a/ad/60.xml/true";
	public const string AmazonGoogleAnalyticsId = "YOUR_AMAZON_GOOGLE_ANALYTICS_ID";
	/// <summary>
	/// This AdColony app key literal is the same one used for AmazonUGAdColonyAppKey, while the two
	/// Amazon variants keep separate zone arrays.
	/// </summary>
	public const string AmazonAdColonyAppKey = "YOUR_AMAZON_ADCOLONY_APP_KEY";
	/// <summary>
	/// The Amazon AdColony zone list has a single entry.
	/// </summary>
	public static string[] AmazonAdColonyZones = {
		"YOUR_AMAZON_ADCOLONY_ZONE_1",
	};

	/// <summary>
	/// The Amazon Underground group holds only three values: an analytics id, an AdColony app key
	/// and a zone list.
	/// </summary>
	public const string AmazonUGGoogleAnalyticsId = "YOUR_AMAZON_UG_GOOGLE_ANALYTICS_ID";
	public const string AmazonUGAdColonyAppKey = "YOUR_AMAZON_ADCOLONY_APP_KEY";
	/// <summary>
	/// The Underground zone array has one entry. Like the others it is static and writable.
	/// </summary>
	public static string[] AmazonUGAdColonyZones = {
		"YOUR_AMAZON_UG_ADCOLONY_ZONE_1",
	};

	/// <summary>
	/// Windows, Windows Phone 8 and web builds get only a house ad link each. No other per-service
	/// ids are defined for them in this class.
	/// </summary>
	public const string WindowsHouseAdLink = "http://promo.example/a/ad/23";
	public const string WP8HouseAdLink = "http://promo.example/a/ad/24";

	/// <summary>
	/// This is the house ad link for web builds.
	/// </summary>
	public const string WebAdLink = "http://promo.example/a/ad/31";

	/// <summary>
	/// These two build flags are const bool, so any `if` that tests them is resolved at compile
	/// time and the branch not taken is dropped. Changing a flag therefore needs a rebuild, and
	/// only the current pair is Amazon App Store off and Underground on.
	/// </summary>
	public const bool CompileForAmazonAppStore = false;
	public const bool CompileForAmazonUnderground = true;

	/// <summary>
	/// The redirect link is a static string, not a const, so it can be swapped at runtime.
	/// </summary>
	public static string BITLY_LINK = "http://promo.example/a/redirect/Pet_Run";

	/// <summary>
	/// This in-app purchase key is const and exists only for Android. The iOS and Amazon groups
	/// have no matching member.
	/// </summary>
	public const string AndroidIapEncodedKey = "YOUR_ANDROID_IAP_PUBLIC_KEY";

	/// <summary>
	/// There is one entry for each unlockable character. Each store id is
	/// "com.torriro.smashycity.store." plus a suffix, and the Android, iOS and Amazon ids are
	/// identical. AmazonUGID adds "ug" to the end. Name is "smashycity" plus the same suffix. For
	/// example, suffix "golem" gives Name "smashycitygolem", store id
	/// "com.torriro.smashycity.store.golem" and Amazon Underground id "...golemug".
	/// </summary>
	public static AVInAppID[] InAppPurchases = new AVInAppID[]{new AVInAppID()
	{
		// Every entry sets Managed = true and an OnBought lambda that just returns, so invoking
		// OnBought does nothing as defined here. Price is display text that includes the "$" sign,
		// not a number, so any arithmetic on it needs parsing. The tiers are $0.99, $1.99, $2.99
		// and $3.99. The array is not sorted by price: for example, the UFO at $0.99 comes after
		// several $3.99 entries. Array order is the only ordering this table defines. To add a
		// character, append one more entry built from its suffix by the pattern in the summary,
		// including the "ug" id.
		Name = "smashycitylizardgreen",
		AndroidID = "com.torriro.smashycity.store.lizardgreen",
		iOSID = "com.torriro.smashycity.store.lizardgreen",
		AmazonID = "com.torriro.smashycity.store.lizardgreen",
		AmazonUGID = "com.torriro.smashycity.store.lizardgreenug",
		Display = "Claire the Lizard",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},new AVInAppID()
	{
		Name = "smashycitywolfblue",
		AndroidID = "com.torriro.smashycity.store.wolfblue",
		iOSID = "com.torriro.smashycity.store.wolfblue",
		AmazonID = "com.torriro.smashycity.store.wolfblue",
		AmazonUGID = "com.torriro.smashycity.store.wolfblueug",
		Display = "Harry the Wolf",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},new AVInAppID()
	{
		Name = "smashycityblob",
		AndroidID = "com.torriro.smashycity.store.blob",
		iOSID = "com.torriro.smashycity.store.blob",
		AmazonID = "com.torriro.smashycity.store.blob",
		AmazonUGID = "com.torriro.smashycity.store.blobug",
		Display = "Bob the Blob",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},new AVInAppID()
	{
		Name = "smashycitygolem",
		AndroidID = "com.torriro.smashycity.store.golem",
		iOSID = "com.torriro.smashycity.store.golem",
		AmazonID = "com.torriro.smashycity.store.golem",
		AmazonUGID = "com.torriro.smashycity.store.golemug",
		Display = "Sylvester the Golem",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},new AVInAppID()
	{
		Name = "smashycityshrimp",
		AndroidID = "com.torriro.smashycity.store.shrimp",
		iOSID = "com.torriro.smashycity.store.shrimp",
		AmazonID = "com.torriro.smashycity.store.shrimp",
		AmazonUGID = "com.torriro.smashycity.store.shrimpug",
		Display = "Gary the Lobster",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityaligatorgreen",
		AndroidID = "com.torriro.smashycity.store.aligatorgreen",
		iOSID = "com.torriro.smashycity.store.aligatorgreen",
		AmazonID = "com.torriro.smashycity.store.aligatorgreen",
		AmazonUGID = "com.torriro.smashycity.store.aligatorgreenug",
		Display = "Alison the Alligator",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityplant",
		AndroidID = "com.torriro.smashycity.store.plant",
		iOSID = "com.torriro.smashycity.store.plant",
		AmazonID = "com.torriro.smashycity.store.plant",
		AmazonUGID = "com.torriro.smashycity.store.plantug",
		Display = "Amy the Killer Plant",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitypenguin",
		AndroidID = "com.torriro.smashycity.store.penguin",
		iOSID = "com.torriro.smashycity.store.penguin",
		AmazonID = "com.torriro.smashycity.store.penguin",
		AmazonUGID = "com.torriro.smashycity.store.penguinug",
		Display = "Patricia the Penguin",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitylizardred",
		AndroidID = "com.torriro.smashycity.store.lizardred",
		iOSID = "com.torriro.smashycity.store.lizardred",
		AmazonID = "com.torriro.smashycity.store.lizardred",
		AmazonUGID = "com.torriro.smashycity.store.lizardredug",
		Display = "Sue the Lizard",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitybigfoot",
		AndroidID = "com.torriro.smashycity.store.bigfoot",
		iOSID = "com.torriro.smashycity.store.bigfoot",
		AmazonID = "com.torriro.smashycity.store.bigfoot",
		AmazonUGID = "com.torriro.smashycity.store.bigfootug",
		Display = "Carl the Bigfoot",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityfrankenstein",
		AndroidID = "com.torriro.smashycity.store.frankenstein",
		iOSID = "com.torriro.smashycity.store.frankenstein",
		AmazonID = "com.torriro.smashycity.store.frankenstein",
		AmazonUGID = "com.torriro.smashycity.store.frankensteinug",
		Display = "Franky the Monster",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityrobot",
		AndroidID = "com.torriro.smashycity.store.robot",
		iOSID = "com.torriro.smashycity.store.robot",
		AmazonID = "com.torriro.smashycity.store.robot",
		AmazonUGID = "com.torriro.smashycity.store.robotug",
		Display = "Bit the Bot",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityalienpurple",
		AndroidID = "com.torriro.smashycity.store.alienpurple",
		iOSID = "com.torriro.smashycity.store.alienpurple",
		AmazonID = "com.torriro.smashycity.store.alienpurple",
		AmazonUGID = "com.torriro.smashycity.store.alienpurpleug",
		Display = "Carrie the Alien",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitywolfgreen",
		AndroidID = "com.torriro.smashycity.store.wolfgreen",
		iOSID = "com.torriro.smashycity.store.wolfgreen",
		AmazonID = "com.torriro.smashycity.store.wolfgreen",
		AmazonUGID = "com.torriro.smashycity.store.wolfgreenug",
		Display = "Jean the Wolf",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	}  ,
	new AVInAppID()
	{
		Name = "smashycityspider",
		AndroidID = "com.torriro.smashycity.store.spider",
		iOSID = "com.torriro.smashycity.store.spider",
		AmazonID = "com.torriro.smashycity.store.spider",
		AmazonUGID = "com.torriro.smashycity.store.spiderug",
		Display = "Wincey the Spider",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityaligatororange",
		AndroidID = "com.torriro.smashycity.store.aligatororange",
		iOSID = "com.torriro.smashycity.store.aligatororange",
		AmazonID = "com.torriro.smashycity.store.aligatororange",
		AmazonUGID = "com.torriro.smashycity.store.aligatororangeug",
		Display = "Gaynor the Gator",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityalienyellow",
		AndroidID = "com.torriro.smashycity.store.alienyellow",
		iOSID = "com.torriro.smashycity.store.alienyellow",
		AmazonID = "com.torriro.smashycity.store.alienyellow",
		AmazonUGID = "com.torriro.smashycity.store.alienyellowug",
		Display = "Veronica the Alien",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitykingdough",
		AndroidID = "com.torriro.smashycity.store.kingdough",
		iOSID = "com.torriro.smashycity.store.kingdough",
		AmazonID = "com.torriro.smashycity.store.kingdough",
		AmazonUGID = "com.torriro.smashycity.store.kingdoughug",
		Display = "King Dough",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitygolempurple",
		AndroidID = "com.torriro.smashycity.store.golempurple",
		iOSID = "com.torriro.smashycity.store.golempurple",
		AmazonID = "com.torriro.smashycity.store.golempurple",
		AmazonUGID = "com.torriro.smashycity.store.golempurpleug",
		Display = "Dwayne the Golem",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitymummy",
		AndroidID = "com.torriro.smashycity.store.mummy",
		iOSID = "com.torriro.smashycity.store.mummy",
		AmazonID = "com.torriro.smashycity.store.mummy",
		AmazonUGID = "com.torriro.smashycity.store.mummyug",
		Display = "The Mummy",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityrhymes",
		AndroidID = "com.torriro.smashycity.store.rhymes",
		iOSID = "com.torriro.smashycity.store.rhymes",
		AmazonID = "com.torriro.smashycity.store.rhymes",
		AmazonUGID = "com.torriro.smashycity.store.rhymesug",
		Display = "Rhymes the Robot",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityyeti",
		AndroidID = "com.torriro.smashycity.store.yeti",
		iOSID = "com.torriro.smashycity.store.yeti",
		AmazonID = "com.torriro.smashycity.store.yeti",
		AmazonUGID = "com.torriro.smashycity.store.yetiug",
		Display = "Florence the Yeti",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityrabbit",
		AndroidID = "com.torriro.smashycity.store.rabbit",
		iOSID = "com.torriro.smashycity.store.rabbit",
		AmazonID = "com.torriro.smashycity.store.rabbit",
		AmazonUGID = "com.torriro.smashycity.store.rabbitug",
		Display = "Monty the Rabbit",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityraptar",
		AndroidID = "com.torriro.smashycity.store.raptar",
		iOSID = "com.torriro.smashycity.store.raptar",
		AmazonID = "com.torriro.smashycity.store.raptar",
		AmazonUGID = "com.torriro.smashycity.store.raptarug",
		Display = "Raptar",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityblingkong",
		AndroidID = "com.torriro.smashycity.store.blingkong",
		iOSID = "com.torriro.smashycity.store.blingkong",
		AmazonID = "com.torriro.smashycity.store.blingkong",
		AmazonUGID = "com.torriro.smashycity.store.blingkongug",
		Display = "Bling Kong",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityufo",
		AndroidID = "com.torriro.smashycity.store.ufo",
		iOSID = "com.torriro.smashycity.store.ufo",
		AmazonID = "com.torriro.smashycity.store.ufo",
		AmazonUGID = "com.torriro.smashycity.store.ufoug",
		Display = "UFO",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitymantis",
		AndroidID = "com.torriro.smashycity.store.mantis",
		iOSID = "com.torriro.smashycity.store.mantis",
		AmazonID = "com.torriro.smashycity.store.mantis",
		AmazonUGID = "com.torriro.smashycity.store.mantisug",
		Display = "Mantis",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitymerman",
		AndroidID = "com.torriro.smashycity.store.merman",
		iOSID = "com.torriro.smashycity.store.merman",
		AmazonID = "com.torriro.smashycity.store.merman",
		AmazonUGID = "com.torriro.smashycity.store.mermanug",
		Display = "Merman",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitykangaroo",
		AndroidID = "com.torriro.smashycity.store.kangaroo",
		iOSID = "com.torriro.smashycity.store.kangaroo",
		AmazonID = "com.torriro.smashycity.store.kangaroo",
		AmazonUGID = "com.torriro.smashycity.store.kangarooug"	,
		Display = "Kangaroo",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityslime",
		AndroidID = "com.torriro.smashycity.store.slime",
		iOSID = "com.torriro.smashycity.store.slime",
		AmazonID = "com.torriro.smashycity.store.slime",
		AmazonUGID = "com.torriro.smashycity.store.slimeug",
		Display = "Slime",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitydrill",
		AndroidID = "com.torriro.smashycity.store.drill",
		iOSID = "com.torriro.smashycity.store.drill",
		AmazonID = "com.torriro.smashycity.store.drill",
		AmazonUGID = "com.torriro.smashycity.store.drillug",
		Display = "Drill",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitypuffin",
		AndroidID = "com.torriro.smashycity.store.puffin",
		iOSID = "com.torriro.smashycity.store.puffin",
		AmazonID = "com.torriro.smashycity.store.puffin",
		AmazonUGID = "com.torriro.smashycity.store.puffinug",
		Display = "Puffin",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityscorpion",
		AndroidID = "com.torriro.smashycity.store.scorpion",
		iOSID = "com.torriro.smashycity.store.scorpion",
		AmazonID = "com.torriro.smashycity.store.scorpion",
		AmazonUGID = "com.torriro.smashycity.store.scorpionug",
		Display = "Scorpion",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitytarantula",
		AndroidID = "com.torriro.smashycity.store.tarantula",
		iOSID = "com.torriro.smashycity.store.tarantula",
		AmazonID = "com.torriro.smashycity.store.tarantula",
		AmazonUGID = "com.torriro.smashycity.store.tarantulaug",
		Display = "Tarantula",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityorangutang",
		AndroidID = "com.torriro.smashycity.store.orangutang",
		iOSID = "com.torriro.smashycity.store.orangutang",
		AmazonID = "com.torriro.smashycity.store.orangutang",
		AmazonUGID = "com.torriro.smashycity.store.orangutangug",
		Display = "Orangutang",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityzombie",
		AndroidID = "com.torriro.smashycity.store.zombie",
		iOSID = "com.torriro.smashycity.store.zombie",
		AmazonID = "com.torriro.smashycity.store.zombie",
		AmazonUGID = "com.torriro.smashycity.store.zombieug",
		Display = "Zombie",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitybear",
		AndroidID = "com.torriro.smashycity.store.bear",
		iOSID = "com.torriro.smashycity.store.bear",
		AmazonID = "com.torriro.smashycity.store.bear",
		AmazonUGID = "com.torriro.smashycity.store.bearug",
		Display = "Bear",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityelephant",
		AndroidID = "com.torriro.smashycity.store.elephant",
		iOSID = "com.torriro.smashycity.store.elephant",
		AmazonID = "com.torriro.smashycity.store.elephant",
		AmazonUGID = "com.torriro.smashycity.store.elephantug",
		Display = "Elephant",
		Managed = true,
		Price="$0.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycitysandworm",
		AndroidID = "com.torriro.smashycity.store.sandworm",
		iOSID = "com.torriro.smashycity.store.sandworm",
		AmazonID = "com.torriro.smashycity.store.sandworm",
		AmazonUGID = "com.torriro.smashycity.store.sandwormug",
		Display = "Sandworm",
		Managed = true,
		Price="$1.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityshark",
		AndroidID = "com.torriro.smashycity.store.shark",
		iOSID = "com.torriro.smashycity.store.shark",
		AmazonID = "com.torriro.smashycity.store.shark",
		AmazonUGID = "com.torriro.smashycity.store.sharkug",
		Display = "Shark",
		Managed = true,
		Price="$2.99",
		OnBought = ()=>{return;}
	},
	new AVInAppID()
	{
		Name = "smashycityunicorn",
		AndroidID = "com.torriro.smashycity.store.unicorn",
		iOSID = "com.torriro.smashycity.store.unicorn",
		AmazonID = "com.torriro.smashycity.store.unicorn",
		AmazonUGID = "com.torriro.smashycity.store.unicornug",
		Display = "Unicorn",
		Managed = true,
		Price="$3.99",
		OnBought = ()=>{return;}
	}
	};

	/// <summary>
	/// The two leaderboards each carry only a display Name and three platform ids; no scoring rule
	/// is attached here. Array order is the only ordering, and code that reads by index depends on
	/// Top Damage coming first and Cows Abducted second.
	/// </summary>
	public static AVLeaderboardID[] LeaderboardArray = new AVLeaderboardID[]{
		new AVLeaderboardID(){
			// The leaderboard iOS ids use the prefix "com.smashycity". The achievement ids use
			// "com.torriro.smashycity".
			Name = "Top Damage",

			AndroidID = "YOUR_LEADERBOARD_ID_TOP_DAMAGE",
			iOSID = "com.smashycity.leaderboards.topdamage",
			AmazonID = string.Empty
		},
		new AVLeaderboardID(){
			Name = "Cows Abducted",

			AndroidID = "YOUR_LEADERBOARD_ID_COWS_ABDUCTED",
			iOSID = "com.smashycity.leaderboards.cows",
			AmazonID = string.Empty
		}
	};

	/// <summary>
	/// Each achievement pairs a Type with a numeric Goal. GetPoints entries use damage totals,
	/// UnlockCharacters entries count characters, and each Smash type counts one kind of vehicle,
	/// 1000 apiece. Only the first five damage goals, 5,000,000 through 100,000,000, set OneRun =
	/// true; every later entry leaves OneRun at whatever AVAchievementID gives it by default.
	/// </summary>
	public static AVAchievementID[] AchievementsArray = new AVAchievementID[]{
		new AVAchievementID(){
			// The damage goals are float literals because the larger ones exceed int.MaxValue
			// (2,147,483,647); 5,000,000,000, for example, could not be written as an int. Up to
			// 5,000,000,000 every damage goal here is exactly representable as a float. At
			// 25,000,000,000, floats are 2048 apart, so that literal is stored as 24,999,999,488.
			// The character and vehicle goals are int literals that convert implicitly and
			// exactly.
			Name = "5,000,000 damage",

			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_5000000",
			iOSID = "com.torriro.smashycity.achievement.damage5000000",
			AmazonID = string.Empty,
			OneRun = true,
			Goal = 5000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "10,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_10000000",
			iOSID = "com.torriro.smashycity.achievement.damage10000000",
			AmazonID = string.Empty,
			OneRun = true,
			Goal = 10000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "25,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_25000000",
			iOSID = "com.torriro.smashycity.achievement.damage25000000",
			AmazonID = string.Empty,
			OneRun = true,
			Goal = 25000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "50,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_50000000",
			iOSID = "com.torriro.smashycity.achievement.damage50000000",
			AmazonID = string.Empty,
			OneRun = true,
			Goal = 50000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "100,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_100000000",
			iOSID = "com.torriro.smashycity.achievement.damage100000000",
			AmazonID = string.Empty,
			OneRun = true,
			Goal = 100000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "500,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_500000000",
			iOSID = "com.torriro.smashycity.achievement.damage500000000",
			AmazonID = string.Empty,
			Goal = 500000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "1,000,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_1000000000",
			iOSID = "com.torriro.smashycity.achievement.damage1000000000",
			AmazonID = string.Empty,
			Goal = 1000000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "5,000,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_5000000000",
			iOSID = "com.torriro.smashycity.achievement.damage5000000000",
			AmazonID = string.Empty,
			Goal = 5000000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "25,000,000,000 damage",
			
			AndroidID = "YOUR_ACHIEVEMENT_ID_DAMAGE_25000000000",
			iOSID = "com.torriro.smashycity.achievement.damage25000000000",
			AmazonID = string.Empty,
			Goal = 25000000000f,
			Type = AVAchievementID.AchievementType.GetPoints
		},
		new AVAchievementID(){
			Name = "4 characters",

			AndroidID = "YOUR_ACHIEVEMENT_ID_4_CHARACTERS",
			iOSID = "com.torriro.smashycity.achievement.4characters",
			AmazonID = string.Empty,
			Goal = 4,
			Type = AVAchievementID.AchievementType.UnlockCharacters
		},
		new AVAchievementID(){
			Name = "8 characters",

			AndroidID = "YOUR_ACHIEVEMENT_ID_8_CHARACTERS",
			iOSID = "com.torriro.smashycity.achievement.8characters",
			AmazonID = string.Empty,
			Goal = 8,
			Type = AVAchievementID.AchievementType.UnlockCharacters
		},
		new AVAchievementID(){
			Name = "15 characters",

			AndroidID = "YOUR_ACHIEVEMENT_ID_15_CHARACTERS",
			iOSID = "com.torriro.smashycity.achievement.15characters",
			AmazonID = string.Empty,
			Goal = 15,
			Type = AVAchievementID.AchievementType.UnlockCharacters
		},
		new AVAchievementID(){
			Name = "smash 1000 police cars",

			AndroidID = "YOUR_ACHIEVEMENT_ID_POLICE_CARS",
			iOSID = "com.torriro.smashycity.achievement.smashpolicecars",
			AmazonID = string.Empty,
			Goal = 1000,
			Type = AVAchievementID.AchievementType.SmashPoliceCars
		},
		new AVAchievementID(){
			Name = "smash 1000 swat vans",

			AndroidID = "YOUR_ACHIEVEMENT_ID_SWAT_VANS",
			iOSID = "com.torriro.smashycity.achievement.smashswatvans",
			AmazonID = string.Empty,
			Goal = 1000,
			Type = AVAchievementID.AchievementType.SmashSwatVans
		},
		new AVAchievementID(){
			Name = "smash 1000 tanks",

			AndroidID = "YOUR_ACHIEVEMENT_ID_TANKS",
			iOSID = "com.torriro.smashycity.achievement.smashtanks",
			AmazonID = string.Empty,
			Goal = 1000,
			Type = AVAchievementID.AchievementType.SmashTanks
		},
		new AVAchievementID(){
			Name = "smash 1000 helicopters",

			AndroidID = "YOUR_ACHIEVEMENT_ID_HELICOPTERS",
			iOSID = "com.torriro.smashycity.achievement.smashhelicopters",
			AmazonID = string.Empty,
			Goal = 1000,
			Type = AVAchievementID.AchievementType.SmashHelicopters
		},
		new AVAchievementID(){
			Name = "smash 1000 ice cream trucks",

			AndroidID = "YOUR_ACHIEVEMENT_ID_ICE_CREAM_TRUCKS",
			iOSID = "com.torriro.smashycity.achievement.smashicecreamtrucks",
			AmazonID = string.Empty,
			Goal = 1000,
			Type = AVAchievementID.AchievementType.SmashIceCreamTrucks
		}
	};
}
