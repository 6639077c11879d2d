/*
 * A Vector3 is valid only when X, Y and Z are all finite: (1, NaN, 0) and (0, 0, +∞) fail, while
 * (1e308, 0, 0) passes.
 */
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Tools
{
    /// <summary>Extensions for Vector3</summary>
    public static class Vector3Extensions
    {
        public static bool IsValid(this Vector3 value)
        {
            return
                !double.IsNaN(value.X) && !double.IsNaN(value.Y) && !double.IsNaN(value.Z) &&
                !double.IsInfinity(value.X) && !double.IsInfinity(value.Y) && !double.IsInfinity(value.Z);
        }
    }
}
