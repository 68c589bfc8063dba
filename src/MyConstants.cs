/// <summary>
/// Stored-value keys, and the ape chosen on the selection screen (1 to 3).
/// </summary>
public static class MyConstants
{
	public const string XP = "XP";
	public const string KEY_SOUND = "Sound";

	public static int CHAR_NO;
}
