/*
 * Name and value pair; the value is an untyped object of any kind.
 */
using System;

namespace TelemetryLib_DotNet
{
    public class Parameter
    {
        public string name { get; set; }
        public Object value { get; set; }
    }
}
