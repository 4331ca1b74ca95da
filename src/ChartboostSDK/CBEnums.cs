using ChartboostSDK;

namespace ChartboostSDK
{
	/*
	* Chartboost SDK supplied defined Custom Event types.
	*/
	public enum CBLevelType {
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};

	/*
	* Err code pertaining to the event that occurs when a user taps the ad.
	*/
	public enum CBClickError {
		UriInvalid=0,
		UriUnrecognized,
		AgeGateFailure,
		Internal,
	};
	/*
	* Supported statusBarBehavior values
	*/
	public enum CBStatusBarBehavior {
		Ignore = 0,
		RespectButtons,
		Respect,
	};
}
