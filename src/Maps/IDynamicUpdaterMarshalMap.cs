/*
 * Exposes an integer resource id, a reflected item-id property and a data object type.
 */
using System;
using System.Reflection;

namespace Ixsarix.Pegasus.Interop.Maps
{
  public interface IDynamicUpdaterMarshalMap
  {
    int ResourceIdentifier { get; }
    PropertyInfo ItemIdentifier { get; }
    Type DataObjectType { get; }
  }
}
