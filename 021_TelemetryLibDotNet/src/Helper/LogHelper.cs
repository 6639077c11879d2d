/*
 * Logs an exception through the shared logger, falling back to the console when no logger exists
 * or the logger throws.
 */
using System;

namespace TelemetryLib_DotNet.Helper
{
    internal class LogHelper
    {
        /// <summary>
        /// Returns true only when Utilities.Logger exists and its Error call doesn't throw;
        /// otherwise the exception text goes to the console and false is returned.
        /// </summary>
        public static bool LogError(Exception exception)
        {
            bool successfullyLogged = true;
            try
            {
                if (Utilities.Logger != null)
                {
                    Utilities.Logger.Error(exception.ToString());
                }
                else
                {
                    Console.WriteLine("[LogHelper - LogError] Telemetry Logger not instantiated.");
                    Console.WriteLine(exception);
                    successfullyLogged = false;
                }
            }
            catch (Exception loggerEx)
            {
                successfullyLogged = false;
                Console.WriteLine("[LogHelper - LogError] Couldn't log error");
                Console.WriteLine(loggerEx.Message);
                Console.WriteLine("[LogHelper - LogError] original error to be logged");
                Console.WriteLine(exception.Message);
            }
            return successfullyLogged;
        }
    }
}
