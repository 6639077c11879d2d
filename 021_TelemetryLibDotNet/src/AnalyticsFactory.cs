/*
 * Gives static access to one shared analytics manager and to a few configuration helpers. Either
 * AnalyticsManager overload creates the manager on the first call and returns that same instance
 * afterwards, so arguments passed on later calls are ignored. If construction throws, the error is
 * written to the console, the field stays null and null is returned, so the next call tries again.
 * AddDefaultParameter works only before the manager exists, while the client ID and version
 * methods pass straight through to helper classes.
 */
using System;
using TelemetryLib_DotNet.Helper;
using TelemetryLib_DotNet.Models;

namespace TelemetryLib_DotNet
{
    public static class AnalyticsFactory
    {
        /// <summary>
        /// Shared by both AnalyticsManager overloads: whichever overload first succeeds fixes the
        /// configuration, and AddDefaultParameter checks this field to refuse changes once it is
        /// set.
        /// </summary>
        private static IAnalyticsManager analyticsManager = null;

        [Obsolete("This method is obsolete and will be removed in future release.", false)]
        public static IAnalyticsManager AnalyticsManager(string clientID = null, bool internalUser = false, string configPath = null)
        {
            if (analyticsManager == null)
            {
                Console.WriteLine("AnalyticsManager istance is set = {0}", analyticsManager == null);

                if (analyticsManager == null)
                {
                    try
                    {
                        analyticsManager = new AnalyticsManager(clientID, internalUser, configPath);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("Error creating AnalyticsManager instance. " + exception.ToString());
                    }
                }
            }

            return analyticsManager;
        }

        public static IAnalyticsManager AnalyticsManager(AnalyticsManagerConfiguration configuration)
        {
            if (analyticsManager == null)
            {
                Console.WriteLine("AnalyticsManager istance is set = {0}", analyticsManager == null);

                if (analyticsManager == null)
                {
                    try
                    {
                        analyticsManager = new AnalyticsManager(configuration);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("Error creating AnalyticsManager instance. " + exception.ToString());
                    }
                }
            }

            return analyticsManager;
        }

        public static void UpdateClientID(string clientID, string configPath = null)
        {
            Utilities.UpdateConfigWithClientID(clientID, configPath, true);
        }

        public static void UpdateClientID(ClientOptions options)
        {
            ClientStorageHelper.UpdateConfigWithClientID(options);
        }

        /// <summary>
        /// Default parameters are accepted only while no manager has been created; once one exists
        /// this returns false without calling the helper.
        /// </summary>
        public static bool AddDefaultParameter(string name, object value)
        {
            bool isSuccess = false;
            if (analyticsManager == null)
            {
                isSuccess = Utilities.AddDefaultParameters(name, value);
            }
            return isSuccess;
        }

        public static bool IsApplicationVersionValid(string version)
        {
            return ApplicationHelper.IsApplicationVersionValid(version);
        }
    }
}
