namespace ChartboostSDK
{
	/// <summary>
	/// CBStatusBarBehavior describes the desired behavior to take when dismissing native web
	/// browser when clicking on an interstitial/big more apps that opens up iOS Mobile
	/// Safari or Android Stock Browser.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore showing/hiding the status bar,
		/// iOS: only app ignoring the status bar will have it show/hide.
		/// Android: only app ignoring the status bar will have it show/hide.
		/// </summary>
		Ignore,
		
		/// <summary>
		/// Only show the status bar if both Unity app itself is showing the navigation bar
		/// and the web browser in focus is showing its navigation bar.
		/// iOS: will only show status bar if Unity app showing status bar *and* browser
		/// showing status bar.
		/// Android: will only show status bar if Unity app showing status bar *and* browser
		/// showing status bar.
		/// </summary>
		RespectButtons,
		
		/// <summary>
		/// Show the status bar if the web browser in focus is showing its navigation bar.
		/// iOS:  will respect the browser if showing status bar regardless of Unity app
		/// status bar.
		/// Android: will respect the browser if showing status bar regardless of Unity app
		/// status bar.
		/// </summary>
		Respect
	}
}
