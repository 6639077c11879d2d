/*
 * Defines a marker attribute with no data that only methods can carry.
 */
using System;

namespace Syrevex.Api.V3 {

[AttributeUsage(AttributeTargets.Method)]
public class TypeRegistrationAttribute  : Attribute {
  public TypeRegistrationAttribute() : base () {}
}

} // namespace Syrevex.Api.V3
