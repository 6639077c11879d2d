/*
 * Builds a periodic XML license-usage report from a ServiceObj. Init reads the report settings
 * from the application config, creates the license info and starts a timer that calls CreateReport
 * at a fixed interval, and Close disposes that timer. Each report adds the modules in use to a set
 * that grows across runs, then writes for each module a USAGE element with its totals and expiry
 * and a USER element for each user who holds it, all under a CUSTOM_STAT root. Failures while
 * creating the timer or saving the file are swallowed.
 */
using DraroLia;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace Lormefen
{
    public class LicUsageCreator
    {
        //defaults
        const string CURRENT_TIME = "MM_dd_HH_mm_ss";
        /// <summary>
        /// Init replaces both formats with the configured pattern or the UI culture's short date
        /// pattern, so these defaults apply only before Init.
        /// </summary>
        private string CHECKOUT_FMT = "yyyy-MM-dd HH:mm";
        private string EXPIRATION_FMT = "yyyy-MM-dd HH:mm";
        private string m_outputXmlPath;
        private Timer m_licTimer;
        private ServiceObj m_serviceObj;
        /// <summary>
        /// Holds every module CreateReport has seen; none is ever removed, so a module still
        /// appears in later reports after its users leave, with zero used licenses.
        /// </summary>
        private HashSet<string> m_uniqeModuleList;

        public string VendorName { get; internal set; }
        public bool ReportOverride { get; internal set; }
        public string ReportFileName { get; internal set; }

        public void Init(ServiceObj srvObj)
        {
            m_serviceObj = srvObj;

            VendorName = System.Configuration.ConfigurationManager.AppSettings["ReportVendor"];
            ReportFileName = System.Configuration.ConfigurationManager.AppSettings["ReportFileName"];
            string duf = System.Configuration.ConfigurationManager.AppSettings["ReportCheckoutDateFormat"];

            CHECKOUT_FMT = !string.IsNullOrEmpty(duf) ? duf :
                CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;

            string duef = System.Configuration.ConfigurationManager.AppSettings["ReportExpirationDateFormat"];
            EXPIRATION_FMT = !string.IsNullOrEmpty(duef) ? duef :
                CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;

            var intervalStr = System.Configuration.ConfigurationManager.AppSettings["ReportInterval"];
            var reportOverrideStr = System.Configuration.ConfigurationManager.AppSettings["ReportOverride"];

            //set defaults.
            int reportInterval = 300;
            // A missing or non-numeric interval gives 300 seconds, so a report runs every five
            // minutes.
            if (int.TryParse(intervalStr, out reportInterval) == false)
            {
                reportInterval = 300;
            }
            bool reportOverride = true;
            // A missing or unparsable value defaults to true, so the same file is rewritten each
            // time.
            if (bool.TryParse(reportOverrideStr, out reportOverride) == false)
            {
                reportOverride = true;
            }
            ReportOverride = reportOverride;

            var reportPath = System.Configuration.ConfigurationManager.AppSettings["ReportPath"];
            // With no configured path, reports go in the executing assembly's directory.
            if (string.IsNullOrEmpty(reportPath))
            {
                System.IO.FileInfo fi = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                m_outputXmlPath = fi.DirectoryName;
            }
            else
            {
                m_outputXmlPath = reportPath;
            }

            m_uniqeModuleList = new HashSet<string>();

            // Runs before the timer is created, so it finishes before any callback.
            m_serviceObj.CreateLicInfo();
            try
            {
                var interval = TimeSpan.FromSeconds(reportInterval);
                // The first report runs one interval after Init and then every interval, on
                // thread-pool threads.
                m_licTimer = new Timer(new TimerCallback(CreateReport), null, interval, interval);
            }
            catch
            { }
        }

        /// <summary>
        /// Writes the license usage report of all modules used so far.
        /// Checkout and expiration dates use the locale's short date pattern unless a format is configured.
        /// </summary>
        public void CreateReport(Object o)
        {
            var allUsage = new List<XElement>();

            var usedModules = m_serviceObj.GetUsedModules();
            if (usedModules != null)
            {
                foreach (var module in usedModules)
                {
                    m_uniqeModuleList.Add(module);//HashSet so there is no need to  check contains first.
                }
            }
            if (m_uniqeModuleList.IsNullOrEmpty())
            {
                return;//nothing to report
            }
            foreach (var usedModule in m_uniqeModuleList)
            {
                int licsUsed = 0;
                var userList = m_serviceObj.GetUsersList(usedModule);
                var currentFeatureUsage = new List<XElement>();
                if (userList != null)
                {
                    foreach (var user in userList)
                    {
                        var moduleDetails = user.GetModuleDetails(usedModule);
                        if (moduleDetails != null)
                        {
                            // Users with a zero or negative usage count are skipped, and any
                            // positive count counts as one license, so a user holding a module
                            // three times adds 1 to licsUsed.
                            if (moduleDetails.UsageCount <= 0)
                            {
                                continue;
                            }
                            int usage = moduleDetails.UsageCount > 0 ? 1 : 0;
                            var usageEle = CreateUserElement(user.Name, user.IP, usage, moduleDetails.Checkout.ToString(CHECKOUT_FMT));
                            currentFeatureUsage.Add(usageEle);
                            licsUsed += usage;
                        }
                    }
                }

                var moduleInfo = m_serviceObj.GetModuleInfo(usedModule);
                // A module with no info gets empty total and expiry attributes.
                var lics = moduleInfo != null ? moduleInfo.TotalLicenses.ToString() : string.Empty;
                var expireDate = moduleInfo != null ? moduleInfo.ExpireDate : string.Empty;
                if (!string.IsNullOrEmpty(expireDate))
                {
                    // ServiceObj parses the stored expiry string, which is then reformatted with
                    // the expiration format.
                    var exp_tm = ServiceObj.ExpDateAsTime(expireDate);
                    expireDate = exp_tm.ToString(EXPIRATION_FMT);
                }
                var customElement = CreateUsageElement(usedModule, lics, expireDate, licsUsed, currentFeatureUsage);
                allUsage.Add(customElement);
            }

            if (allUsage.IsNullOrEmpty())
            {
                return;//nothing to report
            }
            try
            {
                var xCustomStat = new XElement("CUSTOM_STAT", new XAttribute("VENDOR", VendorName), allUsage);
                // With override on, the configured name is reused; otherwise the current time is
                // put before each dot, so usage.xml becomes usage_MM_dd_HH_mm_ss.xml, and a name
                // with two dots gets a stamp before each one.
                var fileName = Path.Combine(m_outputXmlPath, ReportOverride ? ReportFileName : ReportFileName.Replace("."
                    , "_" + System.DateTime.Now.ToString(CURRENT_TIME) + "."));
                xCustomStat.Save(fileName);
            }
            catch
            { }
        }

        /// <summary>
        /// userList is a params object[], so the List&lt;XElement&gt; passed in arrives as a single
        /// item, and XElement adds that list's elements as children.
        /// </summary>
        private XElement CreateUsageElement(string feature, string totalLics, string expiredTime, int usedLics, params object[] userList)
        {
            return new XElement("USAGE",
                        new XAttribute("FEATURE", feature ?? string.Empty),
                        new XAttribute("TOTAL_LICENSES", totalLics),
                        new XAttribute("EXPIRES", expiredTime ?? string.Empty),
                        new XAttribute("USED_LICENSES", usedLics),
                        userList);
        }

        private XElement CreateUserElement(string userName, string hostName, int userLics, string checkoutTime)
        {
            return new XElement("USER",
                        new XAttribute("CHECKOUT_TIME", checkoutTime ?? string.Empty),
                        new XAttribute("USED_LICENSES", userLics),
                        new XAttribute("HOSTNAME", hostName ?? string.Empty),
                        new XAttribute("USERNAME", userName ?? string.Empty));
        }

        /// <summary>
        /// Stops further timer callbacks; a callback already running may still finish.
        /// </summary>
        public void Close()
        {
            if (m_licTimer != null)
            {
                m_licTimer.Dispose();
            }
        }
    }
}
