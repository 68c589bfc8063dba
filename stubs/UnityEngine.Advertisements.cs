// Stand-in for Unity Ads (namespace UnityEngine.Advertisements), which PauseQuit imports and does
// not call; the game asks for its ads through AdsController.
namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
