namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface designed to receive gender information.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// For unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// For male gender.
        /// </summary>
        Male,

        /// <summary>
        /// For female gender.
        /// </summary>
        Female
    };

    /// <summary>
    /// An enum representing the position of the banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are implicit, from Top as 0 to Center as 6, so reordering changes them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    };

    /// <summary>
    /// Interface for Unity developers to implement a listener for receiving
    /// in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product ID for the in-app item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Credits the product as a purchase. Call <c>RecordResolution</c>
        /// after the item has been credited to the player. The user will see
        /// a payment sheet until you call <c>RecordResolution</c>.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Interface for Unity developers to implement a listener for receiving
    /// in-app product purchase messages.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives each purchase to credit. The implementer must call RecordResolution on it once
        /// crediting is done.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
