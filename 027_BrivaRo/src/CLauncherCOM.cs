/*
 * Exposes a Colin3D launcher to COM. A client creates a configuration wrapper, starts an instance
 * with it, and later stops that instance using the returned int. The launcher field must be set
 * first, or every call except GetLauncher throws.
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
    [Guid("7D4C3121-FEB1-4C98-AB49-DAC59467616B")]
    [EventTrackingEnabled(true)]
    [@Description("CLauncherCOM")]
    public class CLauncherCOM : IColin3DLauncherCOM
    {
        public IColin3DLauncher iColin3DLauncher;

        public IColin3DLauncher GetLauncher() {
            return iColin3DLauncher;
        }

        public IInstanceConfigurationCOM CreateInstanceConfiguration()
        {
            // The wrapper is built before the null check, so when the launcher is missing the
            // throw simply discards it.
            CInstanceConfigurationCOM c = new CInstanceConfigurationCOM();
            if (iColin3DLauncher == null)
            {
                throw new NullReferenceException("Colin3DLauncher cannot be null");
            }
            c.iInstanceConfig = iColin3DLauncher.CreateInstanceConfiguration();
            return c;
        }

        public int StartInstance(IInstanceConfigurationCOM instanceConfig)
        {
            if (iColin3DLauncher == null)
            {
                throw new NullReferenceException("Colin3DLauncher cannot be null");
            }
            // Unwraps the configuration, and the caller keeps the returned int to hand to
            // StopInstance. A null instanceConfig throws when GetInstanceConfiguration is called
            // on it.
            return iColin3DLauncher.StartInstance(instanceConfig.GetInstanceConfiguration());
        }

        public void StopInstance(int instanceId)
        {
            if (iColin3DLauncher == null)
            {
                throw new NullReferenceException("Colin3DLauncher cannot be null");
            }
            iColin3DLauncher.StopInstance(instanceId);
        }

    }
}
