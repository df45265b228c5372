// Stand-in for the Direct3D surface that the renderer shares; there is no renderer here, and
// nothing calls a member of the surface.
namespace dlCsharpShell
{
    public class CSharedD3DSurface
    {
    }
}
