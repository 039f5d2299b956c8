namespace Diva.Interface
{
    /// <summary>
    /// Volume annotations tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class VolumePanelInstance : AnnotationPanel
    {
    }
}
