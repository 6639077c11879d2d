namespace MelnoFen.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelnoFen.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddDotPlate_Label {
            get {
                return ResourceManager.GetString("AddDotPlate_Label", resourceCulture);
            }
        }
        
        public static string BEGIN {
            get {
                return ResourceManager.GetString("BEGIN", resourceCulture);
            }
        }
        
        public static string BEGIN_DIRECTIONS {
            get {
                return ResourceManager.GetString("BEGIN_DIRECTIONS", resourceCulture);
            }
        }
        
        public static string BEGIN_LOAD_DOTPLATE_DIRECTIONS {
            get {
                return ResourceManager.GetString("BEGIN_LOAD_DOTPLATE_DIRECTIONS", resourceCulture);
            }
        }
        
        public static string BeginCompensationFailed {
            get {
                return ResourceManager.GetString("BeginCompensationFailed", resourceCulture);
            }
        }
        
        public static string Blue5500 {
            get {
                return ResourceManager.GetString("Blue5500", resourceCulture);
            }
        }
        
        public static string CameraFocalLength_Input {
            get {
                return ResourceManager.GetString("CameraFocalLength_Input", resourceCulture);
            }
        }
        
        public static string CameraLensSerialNumber_Input {
            get {
                return ResourceManager.GetString("CameraLensSerialNumber_Input", resourceCulture);
            }
        }
        
        public static string CompensationFailed {
            get {
                return ResourceManager.GetString("CompensationFailed", resourceCulture);
            }
        }
        
        public static string COMPLETE {
            get {
                return ResourceManager.GetString("COMPLETE", resourceCulture);
            }
        }
        
        public static string DotPlateFileName_Input {
            get {
                return ResourceManager.GetString("DotPlateFileName_Input", resourceCulture);
            }
        }
        
        public static string EXIT {
            get {
                return ResourceManager.GetString("EXIT", resourceCulture);
            }
        }
        
        public static string FAILURE {
            get {
                return ResourceManager.GetString("FAILURE", resourceCulture);
            }
        }
        
        public static string FailureInstructions {
            get {
                return ResourceManager.GetString("FailureInstructions", resourceCulture);
            }
        }
        
        public static string FirstPositionFailed {
            get {
                return ResourceManager.GetString("FirstPositionFailed", resourceCulture);
            }
        }
        
        public static string InputScanner {
            get {
                return ResourceManager.GetString("InputScanner", resourceCulture);
            }
        }
        
        public static string InvalidFDPFile {
            get {
                return ResourceManager.GetString("InvalidFDPFile", resourceCulture);
            }
        }
        
        public static string Lens50250 {
            get {
                return ResourceManager.GetString("Lens50250", resourceCulture);
            }
        }
        
        public static string Lens50500 {
            get {
                return ResourceManager.GetString("Lens50500", resourceCulture);
            }
        }
        
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        public static string NoDevice {
            get {
                return ResourceManager.GetString("NoDevice", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string OverwriteFdpWarning {
            get {
                return ResourceManager.GetString("OverwriteFdpWarning", resourceCulture);
            }
        }
        
        public static string PLACEMENT_DIRECTIONS {
            get {
                return ResourceManager.GetString("PLACEMENT_DIRECTIONS", resourceCulture);
            }
        }
        
        public static string PLACEMENT_DIRECTIONS_PART1 {
            get {
                return ResourceManager.GetString("PLACEMENT_DIRECTIONS_PART1", resourceCulture);
            }
        }
        
        public static string PLACEMENT_DIRECTIONS_PART2 {
            get {
                return ResourceManager.GetString("PLACEMENT_DIRECTIONS_PART2", resourceCulture);
            }
        }
        
        public static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }
        
        public static string POSITIONED {
            get {
                return ResourceManager.GetString("POSITIONED", resourceCulture);
            }
        }
        
        public static string POSITIONING_DIRECTIONS {
            get {
                return ResourceManager.GetString("POSITIONING_DIRECTIONS", resourceCulture);
            }
        }
        
        public static string POSITIONING_DIRECTIONS_V2 {
            get {
                return ResourceManager.GetString("POSITIONING_DIRECTIONS_V2", resourceCulture);
            }
        }
        
        public static string POSITIONING_DIRECTIONS_V3 {
            get {
                return ResourceManager.GetString("POSITIONING_DIRECTIONS_V3", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static string ProjectorFocalLength_Input {
            get {
                return ResourceManager.GetString("ProjectorFocalLength_Input", resourceCulture);
            }
        }
        
        public static string ProjectorLensSerialNumber_Input {
            get {
                return ResourceManager.GetString("ProjectorLensSerialNumber_Input", resourceCulture);
            }
        }
        
        public static string Red9500 {
            get {
                return ResourceManager.GetString("Red9500", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        public static string ServerMessage {
            get {
                return ResourceManager.GetString("ServerMessage", resourceCulture);
            }
        }
        
        public static string StandByForResults {
            get {
                return ResourceManager.GetString("StandByForResults", resourceCulture);
            }
        }
        
        public static string Temperature_Unstable_Error {
            get {
                return ResourceManager.GetString("Temperature_Unstable_Error", resourceCulture);
            }
        }
        
        public static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        public static string UnableToRead {
            get {
                return ResourceManager.GetString("UnableToRead", resourceCulture);
            }
        }
        
        public static string White5250 {
            get {
                return ResourceManager.GetString("White5250", resourceCulture);
            }
        }
        
        public static string Yellow9250 {
            get {
                return ResourceManager.GetString("Yellow9250", resourceCulture);
            }
        }
    }
}
