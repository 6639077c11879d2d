/*
 * Shuts down the current WPF application with the given exit code, skipping when none exists and
 * swallowing any exception.
 */
using Microsoft.Win32;
using System;
using System.Windows;

namespace ActivationResources
{
    public class ESWindow
    {
        public static void Terminate(int exitCode = 0)
        {
            try
            {
                if (Application.Current != null)
                {
                    Application.Current.Shutdown(exitCode);
                }
            }
            catch (Exception) { }
        }
    }
}
