/// <summary>
/// Request types that UnityInteractor hands to the Android side as numbers; the top banner is 0.
/// </summary>
public enum eInteractionType
{
	eSHOW_BANNER_TOP_AD,
	eSHOW_BANNER_BOTTOM_AD,
	eHIDE_BANNER_AD,
	eSHOW_FULL_SCREEN_AD,
	eGOOGLE_ANALYTICS,
	eSUBMIT_SCORE,
	eSHOW_SCORE,
	eSHOW_RATE_POPUP
}
