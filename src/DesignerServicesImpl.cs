using System.Windows.Forms;

namespace DesignerServicesImpl
{
    /// <summary>
    /// The form surface that holds the run-time controls.
    /// </summary>
    public class FormDesignSurfaceImpl : Panel
    {
    }
}
