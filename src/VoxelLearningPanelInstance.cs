namespace Diva.Interface
{
    /// <summary>
    /// Voxel learning tool panel; its tool is not in this code, so it keeps the base's defaults.
    /// </summary>
    public class VoxelLearningPanelInstance : AnnotationPanel
    {
    }
}
