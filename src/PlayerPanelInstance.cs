namespace Diva.Interface
{
    /// <summary>
    /// Player tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class PlayerPanelInstance : AnnotationPanel
    {
    }
}
