namespace SELTEVIALightManagerService
{
    partial class ProjectInstaller
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.myWindowsServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // myServiceProcessInstaller
            // 
            this.myServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.myServiceProcessInstaller.Password = null;
            this.myServiceProcessInstaller.Username = null;
            // 
            // myWindowsServiceInstaller
            // 
            this.myWindowsServiceInstaller.ServiceName = "AlveNor";
            this.myWindowsServiceInstaller.ServicesDependedOn = new string[] {
        ""};
            this.myWindowsServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.myServiceProcessInstaller,
            this.myWindowsServiceInstaller});
            this.BeforeInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_BeforeInstall);

        }

        #endregion

        internal System.ServiceProcess.ServiceProcessInstaller myServiceProcessInstaller;
        internal System.ServiceProcess.ServiceInstaller myWindowsServiceInstaller;
    }
}
