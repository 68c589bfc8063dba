/*
 * Numbered level categories, starting at 1, for reporting player progress.
 */
using UnityEngine;

namespace ChartboostSDK {
	public enum CBLevelType {
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}
}
