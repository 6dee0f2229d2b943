namespace ChartboostSDK
{
	/// <summary>
	/// CBClickError describes what type of error occured when attempting to handle a tap.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// URI invalid - passing that to device Application.CanOpenUrl(url) returned false.
		/// Common cause of this is an advertiser provided URL but user does not have that
		/// app handler installed and/or the advertiser URI is invalid.
		/// </summary>
		UriInvalid,
		
		/// <summary>
		/// URI unrecognized - passing that to device Application.CanOpenUrl(url) returned false.
		/// This usually denotes an advertiser URI that is incorrectly formatted (iOS <- iPhone)
		/// and/or advertiser is trying to use a deep link scheme specific to their app that
		/// device does not recognize.
		/// </summary>
		UriUnrecognized,

		/// <summary>
		/// Age gate failure - last interstitial displayed was classified as an age gate.
		/// Age gate failure is a means for advertisers to have their mobile apps advertised
		/// on Chartboost yet somehow validate the age of the customer to be over the required
		/// age consent (i.e. under 13s are violating Chartboost's TermS policy).
		/// </summary>
		AgeGateFailure,
		
		/// <summary>
		/// Internal error - try again later.
		/// </summary>
		Internal
	}
}
