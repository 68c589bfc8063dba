/// <summary>
/// Enums for ad queue order, banner size, native ad, analytics provider and platform choices. Their
/// explicit numeric values matter wherever these are stored or compared as integers.
/// </summary>
public enum AdNetworkQueueType {
	RoundRobin = 1,
	Priority = 2,
}

public enum AdNetworkTypeBanner {
	ADMOBBANNER = 28,
}

public enum AdmobBannerSize {
	Banner = 1, MediumRectangle = 2, IABBanner = 3, Leaderboard = 4, SmartBanner = 5
}

public enum CAAnalytics {
	FireBaseAnalytics = 1,
	GoogleAnalytics = 2,
	FlurryAnalytics = 3,
}

public enum NativeAds {
	ADMOBNATIVEAD = 27,
}

public enum Platform {
	Google = 41,
	Apple = 42,
	Amazon = 43,
}

public enum Analytics {
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17,
}
