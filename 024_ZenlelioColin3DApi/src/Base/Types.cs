namespace Zenlelio.Colin3D.Api.Base
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Serialized by member name, but the numeric values still matter to anyone who casts integers.
	/// None through ReferencePoints are 0 to 3, 4 is skipped, Measurements is 5, and the members
	/// after it continue as 6, 7 and 8. Inserting a member before Measurements does not shift the
	/// later values, because Measurements is pinned at 5. Inserting one after it does shift them.
	/// </summary>
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public enum ImportDestination
	{
    [EnumMember]
    None,

    [EnumMember]
    Workpieces,

    [EnumMember]
    Fixtures,

    [EnumMember]
    ReferencePoints,

    /// <summary>
    /// The explicit 5 leaves 4 unused. Keep this value, because ProbedGeometries, ResultMesh and
    /// Features take their numbers from it.
    /// </summary>
    [EnumMember]
    Measurements = 5,

    [EnumMember]
    ProbedGeometries,

    [EnumMember]
    ResultMesh,

    [EnumMember]
    Features
  }

  /// <summary>
  /// Has the same member set as MatchingQuality but is a separate contract type, so the two do not
  /// convert implicitly.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum AlignmentFeaturesQuality
  {
    [EnumMember]
    Failed,

    [EnumMember]
    Unsure,

    [EnumMember]
    Successful,
  }

  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum HoleFillingMode
  {
    [EnumMember]
    Flat,

    [EnumMember]
    Curved
  }

  /// <summary>
  /// MatchingNotSuccessful ties manual matching to the outcome of automatic matching, as opposed to
  /// the unconditional values Never and Always.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum ManualMatchMode
  {
    [EnumMember]
    Never,

    [EnumMember]
    Always,

    [EnumMember]
    MatchingNotSuccessful,
  }

  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MatchingQuality
  {
    [EnumMember]
    Failed,

    [EnumMember]
    Unsure,

    [EnumMember]
    Successful
  }

  /// <summary>
  /// None is declared last, so its value is 3 and not 0. A default(MeshOptimizationMode) is
  /// therefore QualityAssurance, not None.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MeshOptimizationMode
  {
    [EnumMember]
    QualityAssurance,

    [EnumMember]
    Design,

    [EnumMember]
    ReverseEngineering,

    [EnumMember]
    None
  }

  /// <summary>
  /// Interactive is 0, so an unset ControlMode is Interactive.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum ControlMode
  {
    [EnumMember]
    Interactive,

    [EnumMember]
    Automatic
  }

	/// <summary>
	/// Represents button configuration for message boxes.
	/// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public enum MessageBarButton
    {
        [EnumMember]
        None = 0x0000000,

        [EnumMember]
        OK = 0x00000001,

        [EnumMember]
        OKCancel = 0x000000002,

        [EnumMember]
        YesNoCancel = 0x000000003,

        [EnumMember]
        YesNo = 0x000000004,

        [EnumMember]
        Cancel = 0x000000005,
    }

	/// <summary>
	/// represents result of message bars.
	/// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MessageBarResult
  {
    [EnumMember]
    None = 0x0000000,

    [EnumMember]
    OK = 0x00000001,

    [EnumMember]
    Cancel = 0x00000002,

    [EnumMember]
    Yes = 0x0000000006,

    [EnumMember]
    No = 0x0000000007,
  }

	/// <summary>
	/// Represents the complete configuration for message boxes.
	/// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MessageBoxButton
  {
    /// <summary>
    /// OK button
    /// </summary>
    [EnumMember]
    OK = 0,

    /// <summary> OK and Cancel buttons </summary>
    [EnumMember]
    OKCancel = 1,

    /// <summary> Yes, No and Cancel buttons </summary>
    [EnumMember]
    YesNoCancel = 3,

    /// <summary> Yes and No buttons </summary>
    [EnumMember]
    YesNo = 4,
  }

	/// <summary>
	/// Represents the complete means for configuring the display of message boxes.
	/// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MessageBoxImage
  {
    /// <summary>
    /// Represents a message box that conveys no icon.
    /// </summary>
    [EnumMember]
    None = 0,

    /// <summary>
    /// Represents a message box that contains an error icon.
    /// </summary>
    [EnumMember]
    Error = 16,

    /// <summary>
    /// Represents a message box that contains a question mark icon.
    /// </summary>
    [EnumMember]
    Question = 32,

    /// <summary>
    /// Represents a message box that contains a warning icon.
    /// </summary>
    [EnumMember]
    Warning = 48,

    /// <summary>
    /// Represents a message box that contains an information icon.
    /// </summary>
    [EnumMember]
    Info = 64,
  }

	/// <summary>
	/// Represents results of message boxes.
	/// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum MessageBoxResult
  {
    /// <summary>
    /// No result / undefined.
    /// </summary>
    [EnumMember]
    None = 0,

    /// <summary>
    /// OK button was clicked.
    /// </summary>
    [EnumMember]
    OK = 1,

    /// <summary>
    /// Cancel button was clicked.
    /// </summary>
    [EnumMember]
    Cancel = 2,

    /// <summary>
    /// Yes button was clicked.
    /// </summary>
    [EnumMember]
    Yes = 6,

    /// <summary>
    /// No button was clicked.
    /// </summary>
    [EnumMember]
    No = 7,
  }

  /// <summary>
  /// Members are implicitly numbered from 0, with None as 0. Add new steps only at the end, because
  /// inserting a step shifts the numbers of every step after it.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum NavigationStep
  {
    [EnumMember]
    None,

    [EnumMember]
    ProjectStep,

    [EnumMember]
    ModelStep,

    [EnumMember]
    PhotogrammetryStep,

    [EnumMember]
    CometStep,

    [EnumMember]
    TScanStep,

    [EnumMember]
    DataProcessingStep,

    [EnumMember]
    DataAnalysisStep,

    [EnumMember]
    MacroStep,

    [EnumMember]
    FinalizeStep,

    [EnumMember]
    NavigatorStep
  }

  /// <summary>
  /// Photogrammetry is 0, so an unset DeviceCategory reads as Photogrammetry rather than as no
  /// category.
  /// </summary>
  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum DeviceCategory
  {
    [EnumMember]
    Photogrammetry,

    [EnumMember]
    Comet,

    [EnumMember]
    TScan,

    [EnumMember]
    Equipment,

    [EnumMember]
    Navigator
  }

}
