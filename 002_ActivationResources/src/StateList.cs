using System.Collections.Generic;
using System.Linq;

namespace ActivationResources
{
    /// <summary>
    /// The states or provinces the request forms ask for, for the countries that have a list (the United
    /// States and Canada), with the postal code that is sent for each.
    /// </summary>
    public class StateList
    {
        private static readonly Dictionary<string, Dictionary<string, string>> states = new Dictionary<string, Dictionary<string, string>>
        {
            { "US", new Dictionary<string, string> {
                { "AL", "Alabama" }, { "AK", "Alaska" }, { "AZ", "Arizona" }, { "AR", "Arkansas" },
                { "CA", "California" }, { "CO", "Colorado" }, { "CT", "Connecticut" }, { "DE", "Delaware" },
                { "DC", "District of Columbia" }, { "FL", "Florida" }, { "GA", "Georgia" }, { "HI", "Hawaii" },
                { "ID", "Idaho" }, { "IL", "Illinois" }, { "IN", "Indiana" }, { "IA", "Iowa" }, { "KS", "Kansas" },
                { "KY", "Kentucky" }, { "LA", "Louisiana" }, { "ME", "Maine" }, { "MD", "Maryland" },
                { "MA", "Massachusetts" }, { "MI", "Michigan" }, { "MN", "Minnesota" }, { "MS", "Mississippi" },
                { "MO", "Missouri" }, { "MT", "Montana" }, { "NE", "Nebraska" }, { "NV", "Nevada" },
                { "NH", "New Hampshire" }, { "NJ", "New Jersey" }, { "NM", "New Mexico" }, { "NY", "New York" },
                { "NC", "North Carolina" }, { "ND", "North Dakota" }, { "OH", "Ohio" }, { "OK", "Oklahoma" },
                { "OR", "Oregon" }, { "PA", "Pennsylvania" }, { "RI", "Rhode Island" }, { "SC", "South Carolina" },
                { "SD", "South Dakota" }, { "TN", "Tennessee" }, { "TX", "Texas" }, { "UT", "Utah" },
                { "VT", "Vermont" }, { "VA", "Virginia" }, { "WA", "Washington" }, { "WV", "West Virginia" },
                { "WI", "Wisconsin" }, { "WY", "Wyoming" },
            } },
            { "CA", new Dictionary<string, string> {
                { "AB", "Alberta" }, { "BC", "British Columbia" }, { "MB", "Manitoba" }, { "NB", "New Brunswick" },
                { "NL", "Newfoundland and Labrador" }, { "NT", "Northwest Territories" }, { "NS", "Nova Scotia" },
                { "NU", "Nunavut" }, { "ON", "Ontario" }, { "PE", "Prince Edward Island" }, { "QC", "Quebec" },
                { "SK", "Saskatchewan" }, { "YT", "Yukon" },
            } },
        };

        public static bool HasListForCountry(string countryCode)
        {
            return countryCode != null && states.ContainsKey(countryCode);
        }

        /// <summary>
        /// The names of the country's states, in alphabetical order; empty for a country without a list.
        /// </summary>
        public static List<string> GetStateNames(string countryCode)
        {
            return HasListForCountry(countryCode) ? states[countryCode].Values.OrderBy(name => name).ToList() : new List<string>();
        }

        /// <summary>
        /// The postal code of a state of the country, or null when the name is not in its list.
        /// </summary>
        public static string GetCodeForName(string name, string countryCode)
        {
            return HasListForCountry(countryCode) ? states[countryCode].FirstOrDefault(entry => entry.Value == name).Key : null;
        }
    }
}
