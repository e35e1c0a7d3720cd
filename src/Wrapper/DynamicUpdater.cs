/*
 * Speaks a binary TCP protocol. Connect opens the socket, raises HasConnected, sends a login
 * request and blocks for a fixed-size reply that sets IsLoggedIn. Every later send writes to the
 * stream that Connect creates, so Connect must run first. Headers are written field by field
 * through BinaryWriter, while DTOs and the version request are copied as raw structure memory.
 * Replies are read back by structure size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using Ixsarix.Pegasus.Interop.Dtos;
using Ixsarix.Pegasus.Interop.EventArgs;
using Ixsarix.Pegasus.Interop.Maps;
using Ixsarix.Pegasus.Interop.Structs;

namespace Ixsarix.Pegasus.Interop.Wrapper
{
  public class DynamicUpdater : IDynamicUpdater , IDisposable
  {
    private const byte GmtPrefix = 0x47;
    /// <summary>
    /// These are the codes placed in MsgType, one for each kind of request below.
    /// </summary>
    private const byte SendUserInfoRequest = 1;
    private const byte RequestUpdate = 3;
    private const byte SendUpdate = 5;

    private readonly byte[] authorization;
    private TcpClient client;
    private NetworkStream stream;
    /// <summary>
    /// Build pre-increments this counter, so the first packet carries 1 and each later packet
    /// carries the next value.
    /// </summary>
    private uint uniqueId;

    public event EventHandler<DynamicUpdaterHasConnectedEventArgs> HasConnected;
    public event EventHandler<DynamicUpdaterHasLoginResponseReceived> LoginResponseReceived;
    public event EventHandler<DynamicUpdaterHasVersionReceived> LatestVersionReceived;
    public bool IsLoggedIn { get; set; }
    public int HostPort { get; set; }
    public IPAddress HostAddress { get; set; }

    public DynamicUpdater( byte[] authorization )
    {
      this.authorization = authorization;
    }

    public void Connect( IPAddress ipAddress , int port )
    {
      HostAddress = ipAddress;
      HostPort = port;
      client = new TcpClient();
      client.Connect( ipAddress , port );
      stream = client.GetStream();
      HasConnected?.Invoke( this , new DynamicUpdaterHasConnectedEventArgs() );
      // BinaryWriter.Write(byte[]) writes no length prefix, so the length travels separately in
      // AuthorizationLength.
      SendData( Serialize( new GmtSendUserInfoRequest { GmtPrefix = GmtPrefix , MsgType = SendUserInfoRequest , AuthorizationLength = authorization.Length , Authorization = authorization } ) );
      // Blocks until a full reply structure has arrived; if the stream ends early, ReadExactly
      // throws EndOfStreamException.
      GmtSendUserInfo answer = Receive<GmtSendUserInfo>();
      IsLoggedIn = answer.Success;
      LoginResponseReceived?.Invoke( this , new DynamicUpdaterHasLoginResponseReceived { Success = answer.Success , UserInfo = answer.UserInfo } );
    }

    public void RequestLatestVersion()
    {
      // Sends LastId -1; the reply's RequestLastId becomes the reported version.
      SendData( ToBytes( new GmtRequestUpdate { GmtPrefix = GmtPrefix , MsgType = RequestUpdate , LastId = -1 } ) );
      LatestVersionReceived?.Invoke( this , new DynamicUpdaterHasVersionReceived { Version = Receive<GmtSendUpdateList>().RequestLastId } );
    }

    public byte[] Build<TMarshalMap, TDto>( IEnumerable<TDto> data , int version = -1 ) where TMarshalMap : DynamicUpdaterMarshalMap<TDto> where TDto : IDynamicUpdaterDto
    {
      // Each DTO adds its marshalled size, so two Item values of two ints each give 16 bytes,
      // which becomes BufferSize.
      byte[] buffer = data.SelectMany( item => ToBytes( item ) ).ToArray();
      // The DTO bytes follow the header directly. CreateInstance needs a public parameterless
      // constructor on the map type.
      return [ .. Serialize( new GmtSendUpdate { GmtPrefix = GmtPrefix , MsgType = SendUpdate , PacketCnt = 1 , UniqueId = ++uniqueId , AuthorizationLength = authorization.Length , Authorization = authorization , RscId = Activator.CreateInstance<TMarshalMap>().ResourceIdentifier , BufferSize = buffer.Length , LastId = version } ) , .. buffer ];
    }

    public void SendChanges<TMarshalMap, TDto>( IEnumerable<TDto> data , int version = -1 ) where TMarshalMap : DynamicUpdaterMarshalMap<TDto> where TDto : IDynamicUpdaterDto
    {
      SendData( Build<TMarshalMap, TDto>( data , version ) );
    }

    public void SendData( byte[] data )
    {
      stream.Write( data );
    }

    public void Disconnect()
    {
      // The null check lets Disconnect run before Connect, and IsLoggedIn is cleared either way.
      client?.Close();
      IsLoggedIn = false;
    }

    public void Dispose()
    {
      Disconnect();
    }

    private static byte[] Serialize( object message )
    {
      MemoryStream bytes = new MemoryStream();
      BinaryWriter writer = new BinaryWriter( bytes );
      // Only public fields are written, in the order reflection returns them.
      foreach ( FieldInfo field in message.GetType().GetFields() )
      {
        // Picks the Write overload whose parameter type matches the field type exactly.
        typeof( BinaryWriter ).GetMethod( "Write" , [ field.FieldType ] ).Invoke( writer , [ field.GetValue( message ) ] );
      }
      return bytes.ToArray();
    }

    private static unsafe byte[] ToBytes( object value )
    {
      // The array is pinned while StructureToPtr copies the value's unmanaged layout into it;
      // false skips freeing old contents of the fresh buffer.
      byte[] bytes = new byte[ Marshal.SizeOf( value ) ];
      fixed ( byte* pointer = bytes )
      {
        Marshal.StructureToPtr( value , (IntPtr) pointer , false );
      }
      return bytes;
    }

    private unsafe T Receive<T>()
    {
      byte[] bytes = new byte[ Marshal.SizeOf<T>() ];
      stream.ReadExactly( bytes );
      // The filled buffer is pinned and its unmanaged layout is converted into T.
      fixed ( byte* pointer = bytes )
      {
        return Marshal.PtrToStructure<T>( (IntPtr) pointer );
      }
    }
  }
}
