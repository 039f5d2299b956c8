namespace Diva.Interface
{
    /// <summary>
    /// The tools of the desktop interface, each a widget that the side panel can switch to.
    /// </summary>
    public enum WidgetType
    {
        Information,
        Annotations,
        Reset,
        DesktopClipper,
        Counter,
        Ruler,
        Tagger,
        Selector,
        Profiler,
        Player,
        Spline,
        ScreenCapture,
        TransferFunction2F,
        Filters,
        VoxelLearning,
        Volumetry,
        Summary,
        Parameters,
        Channel1,
        Channel2,
        Channel3,
        Channel4
    }
}
