/*
 * Dual COM interface over a Colin3D connection: create requests by name, optionally initialized,
 * check them with CanProcess, then Process them into responses.
 */
using System;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using Zenlelio.Colin3D.Api;

namespace BrivaRo
{
    [Guid("66B6D6B0-BD24-4858-B1F4-3A5A116C7115")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColin3DCOM
    {
        IColin3D GetColin3D();

        bool CanProcess(IRequestCOM request);

        IRequestCOM CreateAndInitRequest(string requestName, ParamAllocation initialization);

        IRequestCOM CreateRequest(string requestName);

        IResponseCOM Process(IRequestCOM request);

    }
}
