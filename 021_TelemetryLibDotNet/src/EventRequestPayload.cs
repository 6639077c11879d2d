/*
 * Holds a list of CustomEvent items as one request payload.
 */
using System.Collections.Generic;

namespace TelemetryLib_DotNet
{
    public class EventRequestPayload
    {

        public IList<CustomEvent> events { get; set; }

    }
}
