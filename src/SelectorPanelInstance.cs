namespace Diva.Interface
{
    /// <summary>
    /// Selector tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class SelectorPanelInstance : AnnotationPanel
    {
    }
}
