/*
 * Uploads one local file to Amazon S3 from the command line, optionally zipping it first and
 * deleting the uploaded file afterwards. Main runs CLI to collect flags into the parameter
 * dictionary, then ParameterInit turns those flags and the app settings into static fields, then
 * RunUploadFile reads those fields to build the object key and upload. The static fields are the
 * only channel between these steps, so ParameterInit must run before RunUploadFile. Every message
 * goes through Logging, which writes to the console and also to a LogWriter once one exists.
 */
using Amazon.S3;
using Amazon.S3.Transfer;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Win32;

namespace GMERApp
{
    class Program
    {
        private static string _getX() => "YOUR_ACCESS_KEY_ID";
        private static string _getY() => "YOUR_SECRET_ACCESS_KEY";

        /// <summary>
        /// These fields are written by ParameterInit and read by RunUploadFile and by the finally
        /// block in Main; RunUploadFile also replaces filePath with the zip path when zipping.
        /// </summary>
        private static string bucketName = string.Empty;
        private static string keyName = string.Empty;
        private static string filePath = string.Empty;
        private static bool remove = false;
        private static bool file2zip = false;
        /// <summary>
        /// The EAP check defaults to on, so only an -e value other than "true" turns it off.
        /// </summary>
        private static bool checkEap = true;

        private static LogWriter logger = null;
        /// <summary>
        /// Each flag is stored once, so a repeated flag keeps only its last value.
        /// </summary>
        private static Dictionary<option, string> parameter = new Dictionary<option, string>();

        private enum option
        {
            BUCKET,
            SUBBUCKET,
            FILE,
            LOG,
            REMOVE,
            ZIP,
            EAP
        }

        static void Main(string[] args)
        {
            try
            {
                // The logger is still null at this point, so these first lines reach only the
                // console; file logging starts once ParameterInit creates a LogWriter.
                Logging("Start Program");
                Logging("Args : " + string.Join(" ", args));

                CLI(args);

                Logging("Start parameter Initialization");
                ParameterInit();
                Logging("Start upload File");
                if (RunUploadFile())
                {
                    Logging("Upload completed");
                }
            }
            catch (Amazon.S3.AmazonS3Exception e)
            {
                // Only S3 errors are caught here; any other exception leaves Main after the
                // finally block has run.
                if (e.ErrorCode != null &&
                    (e.ErrorCode.Equals("InvalidAccessKeyId") ||
                    e.ErrorCode.Equals("InvalidSecurity")))
                {
                    Logging("Check the provided AWS Credentials.");
                    Logging("For service sign up go to http://aws.amazon.com/s3");
                }
                else
                {
                    Logging("Error occurred. Message:'" + e.Message + "' when writing an object");
                }
                Logging("Error occurred : " + e.Message + Environment.NewLine);
            }
            finally
            {
                // This runs even when the upload was skipped or failed. After zipping, filePath
                // names the zip, so the zip is deleted and the original file stays.
                if (remove)
                {
                    Logging("Delete File And Exit");
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }
        }

        private static void CLI(string[] args)
        {
            // Each recognised flag consumes the following argument as its value by advancing i.
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "-b")       // bucket
                {
                    parameter[option.BUCKET] = args[++i].ToLower();
                }
                else if (args[i] == "-s")    // subbucket
                {
                    parameter[option.SUBBUCKET] = args[++i];
                }
                else if (args[i] == "-f")    // file
                {
                    parameter[option.FILE] = args[++i];
                }
                else if (args[i] == "-l")    // log
                {
                    parameter[option.LOG] = args[++i].ToLower();
                }
                else if (args[i] == "-r")    // remove
                {
                    parameter[option.REMOVE] = args[++i].ToLower();
                }
                else if (args[i] == "-z")    // zip
                {
                    parameter[option.ZIP] = args[++i].ToLower();
                }
                else if (args[i] == "-e")    // check eap
                {
                    parameter[option.EAP] = args[++i].ToLower();
                }
                else
                {
                    // Any unrecognised token is taken as the file path. For "-f a.txt b.txt",
                    // b.txt wins because it is stored last.
                    parameter[option.FILE] = args[i];
                }
            }
        }

        private static void ParameterInit()
        {
            NameValueCollection appSetting = ConfigurationManager.AppSettings;

            if (parameter.ContainsKey(option.BUCKET))
            {
                // A -b value other than "syrevex" leaves bucketName as the empty string; the
                // value itself is never used as a bucket name.
                if (parameter[option.BUCKET] == "syrevex")
                {
                    bucketName = appSetting["SyrevexBucket"];
                }
            }
            else
            {
                bucketName = appSetting["SyrevexBucket"];
            }
            Logging("Bucket Name : " + bucketName);

            if (parameter.ContainsKey(option.SUBBUCKET))
            {
                bucketName = bucketName + "/" + parameter[option.SUBBUCKET];
                Logging("Add sub-bucket : " + bucketName);
            }

            if (parameter.ContainsKey(option.FILE))
            {
                filePath = parameter[option.FILE];
                Logging("Upload file : " + filePath);
            }

            // An explicit -l takes precedence over the setting, so "-l false" disables file
            // logging even when "Log" is set. Without -l, any non-empty "Log" value enables
            // logging, including "false".
            if (parameter.ContainsKey(option.LOG))
            {
                if (parameter[option.LOG] == "true")
                {
                    logger = new LogWriter();
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(appSetting["Log"]))
                {
                    logger = new LogWriter();
                }
            }

            if (parameter.ContainsKey(option.REMOVE))
            {
                // Values were lowercased in CLI, so "TRUE" counts as true, while "yes" or "1"
                // count as false.
                remove = parameter[option.REMOVE] == "true" ? true : false;
                Logging("Remove uploaded file : " + parameter[option.REMOVE]);
            }

            if (parameter.ContainsKey(option.ZIP))
            {
                file2zip = parameter[option.ZIP] == "true" ? true : false;
                Logging("Zip uploaded file : " + parameter[option.ZIP]);
            }

            if (parameter.ContainsKey(option.EAP))
            {
                checkEap = parameter[option.EAP] == "true" ? true : false;
                Logging("EAP check : " + parameter[option.EAP]);
            }
        }

        private static bool RunUploadFile()
        {
            if (!File.Exists(filePath))
            {
                Logging("File is not exist : " + filePath);
                return false;
            }

            if (file2zip)
            {
                // For example, C:\data\report.csv becomes C:\data\report.zip in the same folder.
                string zipFile = Path.ChangeExtension(filePath, ".zip");
                if (File.Exists(zipFile) && !string.Equals(zipFile, filePath, StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(zipFile);
                }
                // The archive gets one entry named only by the file name, without the folder path.
                using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
                }
                filePath = zipFile;
            }

            // The object key is the bare file name, so files with the same name in different
            // folders map to the same key.
            keyName = Path.GetFileName(filePath);

            if (checkEap)
            {
                // Only the existence of the key matters; no value under it is read. For example,
                // report.zip is uploaded as report(EAP).zip.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HXGNEAP");

                if (registryKey != null)
                {
                    keyName = Path.GetFileNameWithoutExtension(filePath) + "(EAP)" + Path.GetExtension(filePath);
                }
            }
            Logging("Key Name : " + keyName);

            // The region is fixed to US East 1. Upload blocks until the transfer ends, so true is
            // returned only after it completes, and S3 errors propagate to Main. The client is
            // disposed when the block exits.
            using (IAmazonS3 client = new AmazonS3Client(_getX(), _getY(), Amazon.RegionEndpoint.USEast1))
            {
                var fileTransferUtility =
                    new TransferUtility(client);

                fileTransferUtility.Upload(filePath, bucketName, keyName);

                return true;
            }
        }

        private static void Logging(string contents)
        {
            Console.WriteLine(contents);
            // Before ParameterInit creates the logger, messages reach only the console.
            if (logger != null)
            {
                logger.Log(contents);
            }

        }
    }
}
