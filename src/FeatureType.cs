namespace Diva.Volume
{
    /// <summary>
    /// The filters that can be applied to the volume.
    /// </summary>
    public enum FeatureType
    {
        Gaussian,
        Median,
        Sobel
    }
}
