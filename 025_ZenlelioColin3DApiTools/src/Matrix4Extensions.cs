/*
 * Valid means M33 differs from 0; even NaN passes, while 0 and -0 fail.
 */
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Tools
{
    /// <summary>Extensions for Matrix4</summary>
    public static class Matrix4Extensions
    {
        public static bool IsValid(this Matrix4 value)
        {
            return !(value.M33 == 0);
        }
    }
}
