using System;
using Microsoft.Win32;
using System.Security.AccessControl;

/// <summary>
///     A set of methods to manipulate and query the Local Machine's registry.
/// </summary>
public class ModifyRegistry
{
	/// <summary>
	/// Static state shared by every caller in the process; changing SubKey or BaseRegistryKey
	/// redirects all later reads and writes.
	/// </summary>
	private static bool showError = false ;

	private static string subKey = @"SOFTWARE\SelteviaLmServer" ;
	private static RegistryKey baseRegistryKey = Registry.LocalMachine ;

	public static bool ShowError 
	{
		get{ return showError ; }
		set{ showError = value ; }
	}

	public static string SubKey 
	{
		get{ return subKey ; }
		set{ subKey = value ; }
	}
	public static RegistryKey BaseRegistryKey 
	{
		get{ return baseRegistryKey ; }
		set{ baseRegistryKey = value ; }
	}

	/// <summary>
	///	 	To read a registry key. input: KeyName (string) output: value (string)
	/// </summary>
	public static string Read (string KeyName)
	{
        // A null suffix means the value is read directly under SubKey.
        return Read (null, KeyName);
	}

    /// <summary>
	///     To read a registry key. input: KeyName (string) output: value (string)
	/// </summary>
	public static string Read (string KeySuffix, string KeyName)
	{
        RegistryKey rk = baseRegistryKey;
        // OpenSubKey opens read-only and returns null when the key is absent, so a missing key
        // yields null rather than an exception.
        RegistryKey sk1 = rk.OpenSubKey (
            KeySuffix == null ? subKey : subKey + @"\" + KeySuffix);

        if ( sk1 == null )
        {
            return null;
        }
        else
        {
            try
            {
                // The value is looked up under the name Write stores it with. A non-string value
                // makes the cast throw and returns null.
                return (string) sk1.GetValue (KeyName) ;
            }
            catch (Exception)
            {
                return null ;
            }
        }
	}
    
    /// <summary>
    /// To get all subkeys
    /// </summary>
    /// <returns></returns>
    public static string[] GetSubKeys()
    {
        RegistryKey rk = baseRegistryKey;
        // Null is returned both when the key is missing and when listing fails, so callers cannot
        // tell the two apart.
        RegistryKey sk1 = rk.OpenSubKey(subKey);
        
        if (sk1 == null)
        {
            return null;
        }
        else
        {
            try
            {
                return sk1.GetSubKeyNames();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
	///     Write or save name/value pair input: KeyName (string), Value (object) output: true or an exception
	/// </summary>
	public static bool Write (string KeyName, Object Value)
	{
        return Write (null, KeyName, Value);
	}

    /// <summary>
    ///     Write or save name/value pair input: KeyName (string), Value (object) output: true or an exception
    /// </summary>
    public static bool Write (string KeySuffix, string KeyName, Object Value)
    {
        try
        {
            //	setting registry Value

            RegistryKey rk = baseRegistryKey;
            // CreateSubKey opens the key for writing and creates any missing part of the path, so
            // a first write builds the whole tree.
            RegistryKey sk1 = rk.CreateSubKey (KeySuffix == null ? subKey : subKey + @"\" + KeySuffix);
            // Save the value

            if ( Value != null )
            {
                // A null value writes nothing but still reports true.
                sk1.SetValue (KeyName, Value);            
            }

            return true;
        }
        catch (Exception )
        {
            return false ;
        }
    }

	/// <summary>
	///     To delete a particular key
	/// </summary>
	public static bool DeleteKey (string KeyName)
	{
		try
		{
			RegistryKey rk = baseRegistryKey;
			// CreateSubKey is used so the key is writable for DeleteValue; it also creates SubKey
			// if it did not exist.
			RegistryKey sk1 = rk.CreateSubKey (subKey);

			if ( sk1 == null )
            {
				return true ;
            }
			else
            {
				// DeleteValue throws when the name is absent, which is caught and reported as
				// false.
				sk1.DeleteValue (KeyName);
            }

			return true;
		}
		catch (Exception )
		{
			return false ;
		}
	}

    /// <summary>
	///     To delete a particular subkeys
	/// </summary>
	public static bool DeleteSubKeyTree (string subKeyName)
	{
        try
        {
            RegistryKey rk = baseRegistryKey;
            // The key must be opened with write rights for DeleteSubKeyTree to succeed. Only the
            // listed exception types are caught; any other propagates to the caller.
            RegistryKey sk1 = rk.OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);

            if (sk1 != null)
            {
                sk1.DeleteSubKeyTree(subKeyName);
            }

            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
        catch (ArgumentNullException)
        {
            return false;
        }
        catch (ArgumentException)
        {
            return false;
        }
        catch (System.Security.SecurityException)
        {
            return false;
        }
        catch (ObjectDisposedException)
        {
            return false;
        }
	}

	/// <summary>
	/// Returns 0 both for a missing key and on failure, as well as for a key with no subkeys.
	/// </summary>
	public static int SubKeyCount () 
	{
		try
		{
			// Retrieving subkeys
			RegistryKey rk = baseRegistryKey ;
			RegistryKey sk1 = rk.OpenSubKey (subKey);
    		// If the RegistrySubKey doesn't exists -> (null)
            if (sk1 != null)
            {
                return sk1.SubKeyCount ;
            }
            else
            {
                return 0;
            }
		}	
		catch (Exception )
		{
			return 0 ;
		}
	}

	/// <summary>
	/// Counts values directly under SubKey only, not those in its subkeys; 0 also means missing key
	/// or failure.
	/// </summary>
	public static int ValueCount () 
	{
		try
		{
			RegistryKey rk = baseRegistryKey ;
			RegistryKey sk1 = rk.OpenSubKey (subKey);
			// If the RegistrySubKey doesn't exists -> (null)
	        if (sk1 != null)
            {
                return sk1.ValueCount;
            }
            else
            {
    			return 0 ;
            }
		}	
		catch (Exception )
		{
			return 0 ;
		}
	}


}
