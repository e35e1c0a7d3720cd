/*
 * Declares a client contract: connect to and disconnect from an IP endpoint, push raw bytes,
 * request a version, and raise events for connection, login responses and received versions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Ixsarix.Pegasus.Interop.Dtos;
using Ixsarix.Pegasus.Interop.EventArgs;
using Ixsarix.Pegasus.Interop.Maps;
using Ixsarix.Pegasus.Interop.Structs;

namespace Ixsarix.Pegasus.Interop.Wrapper
{
  public interface IDynamicUpdater
  {
    event EventHandler<DynamicUpdaterHasConnectedEventArgs> HasConnected;
    event EventHandler<DynamicUpdaterHasLoginResponseReceived> LoginResponseReceived;
    event EventHandler<DynamicUpdaterHasVersionReceived> LatestVersionReceived;
    bool IsLoggedIn { get; set; }
    int HostPort { get; set; }
    IPAddress HostAddress { get; set; }

    void RequestLatestVersion();
    void Connect( IPAddress ipAddress , int port );
    void Disconnect();
    void SendData( byte[] data );
    void Dispose();
    /// <summary>
    /// The map type must be a DynamicUpdaterMarshalMap over the same DTO type; version is -1 unless
    /// the caller passes one.
    /// </summary>
    byte[] Build<TMarshalMap, TDto>( IEnumerable<TDto> data , int version = -1 ) where TMarshalMap : DynamicUpdaterMarshalMap<TDto> where TDto : IDynamicUpdaterDto;
    void SendChanges<TMarshalMap, TDto>( IEnumerable<TDto> data , int version = -1 ) where TMarshalMap : DynamicUpdaterMarshalMap<TDto> where TDto : IDynamicUpdaterDto;
  }
}
