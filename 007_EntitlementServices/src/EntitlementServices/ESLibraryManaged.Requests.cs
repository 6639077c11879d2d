using System;
using System.Collections.Generic;
using EntitlementCore;

namespace EntitlementServices
{
    /// <summary>
    /// The library's calls. Each hands its request to the entitlement core and returns the core's answer
    /// (0 or an ESError code); the request calls copy the core's outputs back into the caller's data.
    /// </summary>
    public partial class ESLibraryManaged
    {
        public int Activate(ref ManagedRequestData data) => Call(ref data, Core.Activate);
        public int Deactivate(ref ManagedRequestData data) => Call(ref data, Core.Deactivate);
        public int Update(ref ManagedRequestData data) => Call(ref data, Core.Update);
        public int Trial(ref ManagedRequestData data) => Call(ref data, Core.Trial);
        public int RegisterFreeProduct(ref ManagedRequestData data) => Call(ref data, Core.RegisterFreeProduct);
        public int WriteActivationRequest(ref ManagedRequestData data) => Call(ref data, Core.WriteActivationRequest);
        public int WriteTrialRequest(ref ManagedRequestData data) => Call(ref data, Core.WriteTrialRequest);

        public int Validate(string productID, string majorVersion, string activationCode, string nodeID, string pcName,
                            bool isTrial, string locale, string fullVersion, string logPath)
        {
            return Core.Validate(productID, majorVersion, activationCode, nodeID, pcName, isTrial, locale, fullVersion, logPath);
        }

        public int GetAssetInfo(string activationCode, string logPath, out string entitlementID, out string licType, out string components,
                                out bool isActive, out int quantity, out string createdAt, out string updatedAt)
        {
            return Core.GetAssetInfo(activationCode, logPath, out entitlementID, out licType, out components, out isActive, out quantity, out createdAt, out updatedAt);
        }

        public bool IsESOnline() => Core.IsESOnline();

        public int VerifyEmail(string activationCode, string emailAddress, string locale, string logPath, out string verificationCode)
        {
            return Core.VerifyEmail(activationCode, emailAddress, locale, logPath, out verificationCode);
        }

        public int VerifyTrialEmail(string emailAddress, string productID, string locale, string logPath, out string verificationCode)
        {
            return Core.VerifyTrialEmail(emailAddress, productID, locale, logPath, out verificationCode);
        }

        public bool GetCachedCode(string productID, string logPath, out string activationCode)
        {
            return Core.GetCachedCode(productID, logPath, out activationCode);
        }

        public int BorrowLicense(string activationCode, string majorVersion, string fullVersion, string machineKey, string expiresAt, string logPath)
        {
            return Core.BorrowLicense(activationCode, majorVersion, fullVersion, machineKey, expiresAt, logPath);
        }

        public int ReturnLicense(string activationCode, string nodeID, string licFileName, string logPath)
        {
            return Core.ReturnLicense(activationCode, nodeID, licFileName, logPath);
        }

        public int NetworkSilentDeactivate(string nodeID, List<string> licFileNames, string logPath)
        {
            return Core.NetworkSilentDeactivate(nodeID, licFileNames.ToArray(), logPath);
        }

        public int BulkSilentDeactivate(string nodeID, List<string> activationCodes, string productID, string logPath)
        {
            return Core.BulkSilentDeactivate(nodeID, activationCodes.ToArray(), productID, logPath);
        }

        private unsafe void DestroyNative()
        {
            if (esLib != null)
            {
                Module1.delete(esLib, 8ul);
                esLib = null;
            }
        }

        private int Call(ref ManagedRequestData data, Func<RequestData, int> core)
        {
            RequestData request = new RequestData
            {
                activationCode = data.activationCode, productID = data.productID, majorVersion = data.majorVersion,
                fullVersion = data.fullVersion, releaseDate = data.releaseDate, machineKey = data.machineKey, dongleSN = data.dongleSN,
                emailAddress = data.emailAddress, emailVerification = data.emailVerification, company = data.company,
                companyWebsite = data.companyWebsite, industry = data.industry, jobRole = data.jobRole, firstName = data.firstName,
                lastName = data.lastName, country = data.country, state = data.state, stateCode = data.stateCode,
                address = data.address, city = data.city, zipCode = data.zipCode, phone = data.phone, ipAddress = data.ipAddress,
                locale = data.locale, logPath = data.logPath, licFileName = data.licFileName, nodeID = data.nodeID,
                maxAllowed = data.maxAllowed, isNetwork = data.isNetwork, isTrial = data.isTrial, commsOptIn = data.commsOptIn,
                isLocalOperation = data.isLocalOperation,
            };
            int result = core(request);
            data.requestFilePath = request.requestFilePath;
            data.actualProductID = request.actualProductID;
            data.activePcNames = request.activePcNames;
            data.allowedDongleList = request.allowedDongleList;
            data.maxAllowed = request.maxAllowed;
            data.leadID = request.leadID;
            GC.KeepAlive(this);
            return result;
        }
    }
}
