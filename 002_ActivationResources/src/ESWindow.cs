/*
 * Shared border brushes and thicknesses for the normal and error states of input fields, plus a
 * helper that shuts down the running WPF application with an exit code.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace ActivationResources
{
    public class ESWindow
    {
        public static readonly Brush BorderErrorBrush= Brushes.Red;
        public static readonly Brush BorderDefaultBrush = SystemColors.ControlDarkDarkBrush;
        public static readonly Thickness BorderErrorThickness = new Thickness(2);
        public static readonly Thickness BorderDefaultThickness = new Thickness(1);
        
        /// <summary>
        /// Shutdown this application and all open windows.
        /// </summary>
        public static void Terminate(int exitCode = 0)
        {
            try
            {
                // Current is null when no WPF Application object exists in the process, so
                // shutdown is skipped; any exception from Shutdown is swallowed.
                if (Application.Current != null)
                {
                    Application.Current.Shutdown(exitCode);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
