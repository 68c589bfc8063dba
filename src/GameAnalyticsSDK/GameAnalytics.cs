namespace GameAnalyticsSDK
{
	/// <summary>
	/// Severity rises with value, from 0 Undefined to 5 Critical.
	/// </summary>
	public enum GAErrorSeverity
	{
		/// <summary>
		/// Undefined errors
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Debug errors
		/// </summary>
		Debug = 1,

		/// <summary>
		/// Info errors
		/// </summary>
		Info = 2,

		/// <summary>
		/// Warning errors
		/// </summary>
		Warning = 3,

		/// <summary>
		/// Error errors
		/// </summary>
		Error = 4,

		/// <summary>
		/// Critical errors
		/// </summary>
		Critical = 5,
	}

	/// <summary>
	/// Lowercase member names are kept as they stand.
	/// </summary>
	public enum GAGender
	{
		/// <summary>
		/// Undefined gender
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Male gender
		/// </summary>
		male = 1,

		/// <summary>
		/// Female gender
		/// </summary>
		female = 2,
	}

	/// <summary>
	/// Zero is Undefined; a progression event should use Start, Complete or Fail.
	/// </summary>
	public enum GAProgressionStatus
	{
		/// <summary>
		/// Undefined progression status
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Start progression status
		/// </summary>
		Start = 1,

		/// <summary>
		/// Complete progression status
		/// </summary>
		Complete = 2,

		/// <summary>
		/// Fail progression status
		/// </summary>
		Fail = 3,
	}
}
