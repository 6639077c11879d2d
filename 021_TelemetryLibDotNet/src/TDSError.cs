/// <summary>
/// Holds an error as a key paired with a message; both are plain get/set properties and start as
/// null.
/// </summary>
public class TDSError
{
    private string key;
    private string errorMessage;

    public string Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    public string ErrorMessage
    {
        get
        {
            return errorMessage;
        }
        set
        {
            errorMessage = value;
        }
    }

    public TDSError()
    {
    }
}
