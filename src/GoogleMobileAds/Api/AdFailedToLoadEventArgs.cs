namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event args passed in an OnAdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        public string Message { get; set; }
    }
}
