namespace Diva.Interface
{
    /// <summary>
    /// Profiler tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class ProfilerPanelInstance : AnnotationPanel
    {
    }
}
