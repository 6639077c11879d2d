using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Configuration.Install;
using System.Security.Principal;
using System.Windows.Forms;
using System.IO;
using DraroLia;

namespace SELTEVIALightManagerService
{
	[System.ComponentModel.RunInstaller(true)]
	public partial class ProjectInstaller : Installer
	{
		public ProjectInstaller()
		{
			InitializeComponent();
		}

		private bool ValidateAdmin()
		{
			bool bRetVal = false;
			try
			{
				bRetVal = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
			}
			catch (UnauthorizedAccessException)
			{
				MessageBox.Show(ResourcesBridge.GetString("IDS_INSTALLER_USER_NOT_ADMIN"));
				return false;
			}
			catch (Exception oEx)
			{
				MessageBox.Show(ResourcesBridge.GetString("IDS_INSTALLER_USER_NOT_ADMIN") + "\n" + oEx.Message);
				return false;
			}
			if (!bRetVal)
			{
				MessageBox.Show(ResourcesBridge.GetString("IDS_INSTALLER_USER_NOT_ADMIN"));
			}
			return bRetVal;
		}

		private void ProjectInstaller_BeforeInstall(object sender, InstallEventArgs e)
		{
			// The result is ignored, so a non-administrator only gets a warning and installation
			// still goes on.
			ValidateAdmin();
		}

		#region Overridden methods
		/// <summary>
		/// This method is called before an installation runs. You can override the method to write your own pre-installation code.
		/// </summary>
		/// <param name="stateSaver">Contains a dictionary that you can use to store information about the installation that might be required in a later phase.</param>
		public override void Install(System.Collections.IDictionary stateSaver)
		{
			try
			{
				base.Install(stateSaver);
			}
			catch(Exception oEx)
			{
				// The failure is shown and then rethrown so the caller can roll back.
				MessageBox.Show("Exception:" + oEx.Message, "Installation Error");
				throw;
			}
		}

		/// <summary>
		/// This method is called after the installer's Install methods have run. You can override the method to write your own post-installation code.
		/// </summary>
		protected override void OnAfterInstall(System.Collections.IDictionary savedState)
		{
			base.OnAfterInstall(savedState);
			try
			{
				//Copy localization files..
				string sTargetDir = Context.Parameters["targetdir"];
				string sSourceDir = Context.Parameters["sourceDir"];
				// Without a target folder both the localization copy and the HASP setup are
				// skipped.
				if (string.IsNullOrEmpty(sTargetDir))
					return;
				const string cLocalizationFolderName = "localization";
				const string cHaspPatchExe = "haspdinst.exe";
				// A null sourceDir makes Path.Combine throw, which ends up in the HASP failure
				// message below.
				string sLocalization = Path.Combine(sSourceDir, cLocalizationFolderName);
				if (Directory.Exists(sLocalization))
				{
					try
					{
						string[] sAllFileNames = Directory.GetFiles(sLocalization, "*.*", SearchOption.AllDirectories);
						foreach (string sFilename in sAllFileNames)
						{
							// Files from subfolders all land flat in the target root, overwriting
							// existing ones; with duplicate names the last one copied wins.
							File.Copy(sFilename, Path.Combine(sTargetDir, Path.GetFileName(sFilename)), true);
						}
					}
					catch(Exception oEx)
					{
						// A copy failure is only reported, and the HASP setup still runs.
						MessageBox.Show(oEx.Message);
					}
				}
				//Install Haspd key => execute <targetdir>\haspdinst.exe
				string sHaspdPatchFileWithPath = Path.Combine(sTargetDir, cHaspPatchExe);
				// Each run is awaited before the next starts, so the three steps keep this order.
				Process.Start(new ProcessStartInfo(sHaspdPatchFileWithPath, "-fr -kp -criticalmsg")).WaitForExit();
				Process.Start(new ProcessStartInfo(sHaspdPatchFileWithPath, "-r -criticalmsg")).WaitForExit();
				Process.Start(new ProcessStartInfo(sHaspdPatchFileWithPath, "-i -criticalmsg")).WaitForExit();
			}
			catch(Exception )
			{
				MessageBox.Show("HASP installation failure. Please install manually");
			}
		}
		#endregion //Overridden methods
	}
}
