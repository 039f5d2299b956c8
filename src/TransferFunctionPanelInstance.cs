namespace Diva.Interface
{
    /// <summary>
    /// Transfer function tool panel, shared by the four volume channels; its tool is not in this
    /// code, so it keeps the base's defaults.
    /// </summary>
    public class TransferFunctionPanelInstance : AnnotationPanel
    {
        public int _channel;

        /// <summary>
        /// Keeps the channel that the panel shows.
        /// </summary>
        public void SetChannel(int channel)
        {
            _channel = channel;
        }
    }
}
