/*
 * A base map that gives a DTO type its resource identifier, which is sent as RscId, and its
 * identifier property.
 */
using System;
using System.Reflection;

namespace Ixsarix.Pegasus.Interop.Maps
{
  public abstract class DynamicUpdaterMarshalMap<TDto> : IDynamicUpdaterMarshalMap
  {
    public abstract int ResourceIdentifier { get; }
    public abstract PropertyInfo ItemIdentifier { get; }
    public Type DataObjectType => typeof( TDto );
  }
}
