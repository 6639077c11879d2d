/*
 * Key and message pair for an error, kept in private backing fields behind properties.
 */
using System;

namespace TelemetryLib_DotNet
{
    class Errors
    {
        private String key;
        private String errorMessage;

        public string Key { get => key; set => key = value; }
        public string ErrorMessage { get => errorMessage; set => errorMessage = value; }
    }


}
