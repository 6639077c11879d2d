namespace EntitlementServices
{
    /// <summary>
    /// The request the callers fill in and hand over by ref; the library copies its outputs (request file,
    /// actual product, active PCs, allowed dongles, maximum allowed, lead ID) back into it.
    /// </summary>
    public struct ManagedRequestData
    {
        public string activationCode, productID, majorVersion, fullVersion, releaseDate, machineKey, dongleSN,
            emailAddress, emailVerification, company, companyWebsite, industry, jobRole, firstName, lastName,
            country, state, stateCode, address, city, zipCode, phone, ipAddress, locale, logPath, licFileName, nodeID;
        public string requestFilePath, actualProductID, activePcNames, allowedDongleList, leadID;
        public int maxAllowed;
        public bool isNetwork, isTrial, commsOptIn, isLocalOperation;
    }
}
