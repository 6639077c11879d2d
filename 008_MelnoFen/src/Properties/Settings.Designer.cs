namespace MelnoFen.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12" +
        ".0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("A0500130200*")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string LastConnectedID {
            get {
                return ((string)(this["LastConnectedID"]));
            }
            set {
                this["LastConnectedID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection PreviousCameraLensList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PreviousCameraLensList"]));
            }
            set {
                this["PreviousCameraLensList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CameraLens1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LastCameraLensSelected {
            get {
                return ((string)(this["LastCameraLensSelected"]));
            }
            set {
                this["LastCameraLensSelected"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection PreviousProjectorLensList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PreviousProjectorLensList"]));
            }
            set {
                this["PreviousProjectorLensList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ProjectorLens1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LastProjectorLensSelected {
            get {
                return ((string)(this["LastProjectorLensSelected"]));
            }
            set {
                this["LastProjectorLensSelected"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DotPlate1")]
        public string LastDotPlateSelected {
            get {
                return ((string)(this["LastDotPlateSelected"]));
            }
            set {
                this["LastDotPlateSelected"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int LastCameraFocalLength {
            get {
                return ((int)(this["LastCameraFocalLength"]));
            }
            set {
                this["LastCameraFocalLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int LastProjectorFocalLength {
            get {
                return ((int)(this["LastProjectorFocalLength"]));
            }
            set {
                this["LastProjectorFocalLength"] = value;
            }
        }
    }
}
