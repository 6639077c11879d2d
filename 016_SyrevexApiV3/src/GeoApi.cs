namespace Syrevex.Api.V3
{
  using System;
  using System.Reflection;

  /// <summary>
  /// This class must be called before the C# Api library can be used.  Further, the client application loading the Api library
  /// must set itself to run in the .Net 4.0 CLR.  By default, it not, .Net libraries will load in the older 2.0 CLR and the 
  /// 4.0 Api library will fail to load with an opaque error.
  /// </summary>
  public class GeoApi
  {
  #region Globals
    private static IScriptRunner _ScriptRunner = null;
  #endregion

  #region Constructors
    public GeoApi()
    {
    }
  #endregion

  #region Properties
    /// <summary>
    /// Re-read from the database singleton on each access rather than cached.
    /// </summary>
    protected static DataObject CommandStore 
    { 
      get
      {
        return Database.instance().getCommandStore();
      }
    }
  #endregion

  #region Initialization Methods

  public static void Initialize()
  {
    Initialize(null);
  }
  
  public static void Initialize(IScriptRunner Runner)
  {
    // The runner is stored before native init, so a failure later in Initialize still leaves it
    // set. Passing null disables scripting.
    _ScriptRunner = Runner;
    
    // Native layers must be loaded before the command store or any type conversion is touched.
    csharpapiFIXED.Init();
    CommandStore.setWarnAboutPropertyNotExisting(false);
    
    Assembly assembly = Assembly.GetExecutingAssembly();
    Type[] allTypes = assembly.GetTypes();
    // Each type in this assembly with a public static parameterless registerTypeConversion has it
    // invoked. An instance method or one taking parameters would make Invoke throw.
    foreach(Type t in allTypes)
    {
      MethodInfo m = t.GetMethod("registerTypeConversion");
      if (m != null)
      {
        m.Invoke(null, null);
      }
    }
  }
  #endregion

  #region Interfaces
  
  public static bool CanExecute
  {
    get
    {
      // False whenever no runner was supplied.
      return _ScriptRunner == null ? false : _ScriptRunner.CanExecute;
    }
  }
    
  public static bool RunScript(Uri Source)
  {
    // With no runner, scripts are not run and the call reports failure rather than throwing.
    if (_ScriptRunner == null)
      return false;
      
    return _ScriptRunner.RunScript(Source);
  }
  
  public static bool RunScript(string Contents)
  {
    if (_ScriptRunner == null)
      return false;
      
    return _ScriptRunner.RunScript(Contents);
  }
  
  #endregion

  }
}
