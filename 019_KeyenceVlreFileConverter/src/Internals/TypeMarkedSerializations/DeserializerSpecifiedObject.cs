/*
 * Data contract for one type-marked node in the stored data. It holds a type GUID naming the proxy
 * that rebuilds the node, and a dictionary of named member values that may themselves be such
 * nodes. It is the root type read by TypeMarkedSerializer.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// The contract name, the namespace and the DataMember names must match the stored files. Changing
/// any of them stops existing files from being read.
/// </summary>
[DataContract(Name = "C340BDDF-55A6-44A8-BD48-AA8622D0E8F4",
              Namespace = "http://schemas.datacontract.org/2004/07/TypeMarkedSerializations")]
[KnownType(typeof(IDictionary<string, object>))]
internal class DeserializerSpecifiedObject
{
    [DataMember(Name = "TypeGuid")] private readonly string _typeGuid;
    [DataMember(Name = "Value")] private readonly IDictionary<string, object> _value;

    public DeserializerSpecifiedObject(string typeGuid, IDictionary<string, object> value)
    {
        _typeGuid = typeGuid;
        _value = value;
    }


    public IDictionary<string, object> Value
    {
        get { return _value; }
    }


    public string TypeGuid
    {
        get { return _typeGuid; }
    }

    public override string ToString()
    {
        return string.Format(CultureInfo.InvariantCulture, "TypeGuid: ({0}), Value: ({1})",
                             _typeGuid,
                             _value);
    }
}
