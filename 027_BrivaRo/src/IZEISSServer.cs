/*
 * Declares an IUnknown-only callback interface that extends IColin3DCallback and adds AddEvent,
 * which accepts an IZEISSServerEvents sink.
 */
using System;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using Zenlelio.Colin3D.Api.Tools;
using Zenlelio.Colin3D.Api.TScan;
using Zenlelio.Colin3D.Api;
using System.Windows.Forms;

namespace BrivaRo
{
    [Guid("05fe466f-d00f-39bf-b4a0-04fb53438a4a")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IZEISSServer : IColin3DCallback
    {
        void AddEvent(IZEISSServerEvents evt);
    }
}
