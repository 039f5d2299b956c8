namespace Diva.Interface
{
    /// <summary>
    /// Screen capture tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class ScreenCapturePanelInstance : AnnotationPanel
    {
    }
}
