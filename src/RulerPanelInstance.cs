namespace Diva.Interface
{
    /// <summary>
    /// Ruler tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class RulerPanelInstance : AnnotationPanel
    {
    }
}
