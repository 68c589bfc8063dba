using UnityEngine;

namespace ChartboostSDK {
	/// <summary>
	/// Only applies to landscape or both-orientation layouts.
	/// </summary>
	public enum CBStatusBarBehavior {  //For Landscape or Both orientations
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
}
