/*
 * Error codes for a failed ad click, numbered from zero.
 */
namespace ChartboostSDK
{
	public enum CBClickError {
		UriInvalid = 0,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
