// Stand-in for the ad service's controller: keeps the section and type it is given, and loadAd
// only writes which section it would ask for. It shows and fetches nothing.
using System;

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	static string section;
	static int type;

	public static void initAdWithSectionId (string sectionId, int adType) {
		section = sectionId;
		type = adType;
	}

	public static void loadAd () {
		Console.WriteLine ("ad: section " + section + ", type " + type);
	}
}
