namespace Diva.Interface
{
    /// <summary>
    /// Two-feature transfer function tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class TransferFunction2FPanelInstance : AnnotationPanel
    {
    }
}
