/*
 * Static file, registry and validation helpers for the registration flow. Registration results are
 * written under a per-product folder inside the machine-wide application data folder: the server
 * token as one file, or the entered details as an eight-line cache file. Write failures are
 * printed to the console and never thrown to the caller. A registry lookup returns an optional
 * debug error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ESLibrary;
using Microsoft.Win32;

namespace ActivationResources {
  public class Requests {
    private const string LIC_DIR = "\\elneTro\\LicFiles";
    const string REGISTRATION_FILE = "register.dat";
    const string REGISTRATION_CACHE = "cache.dat";
    /// <summary>
    /// Built from the same base folder as LIC_DIR with a fixed subfolder appended.
    /// </summary>
    public static string FolderPath {
      get {
        return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + 
          "\\elneTro\\LicFiles\\RequestFile";
      }
    }

    /// <summary>
    /// Creates the product's folder if needed and overwrites its token file with the lead ID.
    /// </summary>
    public static void WriteRegistrationToken(string productID, string leadID) {
      try {
        string licFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
          + LIC_DIR + Path.DirectorySeparatorChar + productID;
        if(!Directory.Exists(licFilePath)) {
          Directory.CreateDirectory(licFilePath);
        }

        File.WriteAllText(licFilePath + Path.DirectorySeparatorChar + REGISTRATION_FILE, leadID);
      } catch(Exception e) {
        Console.WriteLine(e.ToString());
      }
    }

    public static void WriteRegistrationCache(string productID, string email, string company, string firstName, string lastName, string country, string state, string phone) {
      try {
        string licFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
          + LIC_DIR + Path.DirectorySeparatorChar + productID;
        if(!Directory.Exists(licFilePath)) {
          Directory.CreateDirectory(licFilePath);
        }

        // One value per line in fixed order: product, e-mail, company, first, last, country,
        // state, phone.
        File.WriteAllLines(licFilePath + Path.DirectorySeparatorChar + REGISTRATION_CACHE, new [] {
          productID,
          email,
          company,
          firstName,
          lastName,
          country,
          state,
          phone
        });
      } catch(Exception e) {
        Console.WriteLine(e.ToString());
      }
    }

    public static bool IsEmailValid(string email) {
      Regex regex = new Regex(@"^[a-zA-Z0-9._%+-\/!#$%&'*=?^_`{|}~]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}$");
      return regex.IsMatch(email);
    }

    public static int? ErrorDebug {
      get {
        try {
          List<RegistryKey> lic_keys = new List<RegistryKey>();
          // The 64-bit registry view is read before the 32-bit view; the first non-blank value
          // found is parsed and returned.
          lic_keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
          lic_keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));

          foreach(RegistryKey key in lic_keys) {
            if(key != null) {
              string regPath = @"SOFTWARE\elneTro\ES";
              RegistryKey subKey = key.OpenSubKey(regPath, false);
              if(subKey != null) {
                string value = "ErrorDebug";
                string error = subKey.GetValue(value) as string;
                if(!string.IsNullOrWhiteSpace(error)) {
                  // A non-numeric value throws here and is caught below, so null is returned
                  // without trying the other view.
                  return Int32.Parse(error);
                }
              }
            }
          }
          return null;
        } catch(Exception) {
          return null;
        }
      }
    }
  }
}
