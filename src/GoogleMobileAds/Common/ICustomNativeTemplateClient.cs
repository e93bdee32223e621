using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Represents a custom native template ad returned by AdLoader.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Identifies which custom template this ad follows. The keys passed to GetText and
        /// GetImageByteArray are the names listed by GetAvailableAssetNames.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the raw byte-array data for an image asset of a custom native ad.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the dictionary of available assets in the custom native ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets a string asset for a custom native ad.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs a click action on the asset (if a mocked asset was provided or
        /// the asset is non-clickable then the operation is ignored).
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Reports that the ad was shown. It takes no asset name, unlike PerformClick.
        /// </summary>
        void RecordImpression();
    }
}
