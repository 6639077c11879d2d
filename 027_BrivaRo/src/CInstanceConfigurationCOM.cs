/*
 * Holds a launcher instance configuration so COM clients can pass it back to the launcher.
 * CLauncherCOM fills the field and reads it back through GetInstanceConfiguration.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Description = System.EnterpriseServices.DescriptionAttribute;
using ClassInterfaceType = System.Runtime.InteropServices.ClassInterfaceType;
using Zenlelio.Colin3D.Launcher.Api;

namespace BrivaRo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E709E475-6070-4C6E-BD2E-E3D69F01C482")]
    [EventTrackingEnabled(true)]
    [@Description("CInstanceConfigurationCOM")]
    public class CInstanceConfigurationCOM : IInstanceConfigurationCOM
    {
        /// <summary>
        /// Null until it is assigned, and the getter returns it without a check.
        /// </summary>
        public InstanceConfiguration iInstanceConfig;

        public InstanceConfiguration GetInstanceConfiguration()
        {
            return iInstanceConfig;
        }
    }
}
