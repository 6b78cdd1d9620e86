// Stand-in for Resco.Controls.RescoBorderStyle: the border styles of the Resco controls.
namespace Resco.Controls
{
    public enum RescoBorderStyle
    {
        None,
        FixedSingle,
        Fixed3D,
        Rectangle,
        Glow,
        Gel
    }
}
