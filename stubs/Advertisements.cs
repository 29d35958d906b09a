/*
 * Stand-in for the Unity Ads service (UnityEngine.Advertisements): ready once initialised; showing
 * an ad only prints that one was shown.
 */
namespace UnityEngine.Advertisements
{
	public sealed class Advertisement
	{
		internal static bool bInitialized;
		public static void Initialize(string appId, bool testMode) => bInitialized = true;
		public static bool isReady() => bInitialized;
		public static void Show() => Player.Print("ad shown");
	}
}
