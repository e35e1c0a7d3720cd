/*
 * Logs in to a server on the loopback address, using the port from the first argument and the
 * ASCII bytes of the second as authorization. It then sends two items tagged with the version from
 * the third argument, asks for the latest version and disconnects.
 */
#:project ../src/Ixsarix.Pegasus.Interop.csproj
using System;
using System.Net;
using System.Reflection;
using System.Text;
using Ixsarix.Pegasus.Interop.Dtos;
using Ixsarix.Pegasus.Interop.Maps;
using Ixsarix.Pegasus.Interop.Wrapper;

DynamicUpdater updater = new DynamicUpdater( Encoding.ASCII.GetBytes( args[ 1 ] ) );
// The handlers are attached before Connect because Connect raises these events synchronously.
updater.HasConnected += ( _ , e ) => Console.WriteLine( $"connected to {updater.HostAddress}:{updater.HostPort}" );
// TrimEnd drops the trailing space when UserInfo is null or empty.
updater.LoginResponseReceived += ( _ , e ) => Console.WriteLine( $"login {e.Success} {e.UserInfo}".TrimEnd() );
updater.LatestVersionReceived += ( _ , e ) => Console.WriteLine( $"latest version {e.Version}" );
updater.Connect( IPAddress.Loopback , int.Parse( args[ 0 ] ) );
updater.SendChanges<ItemMap, Item>( [ new Item( 1 , 10 ) , new Item( 2 , 20 ) ] , int.Parse( args[ 2 ] ) );
updater.RequestLatestVersion();
updater.Dispose();

public record struct Item( int Id , int Count ) : IDynamicUpdaterDto;

public class ItemMap : DynamicUpdaterMarshalMap<Item>
{
  public override int ResourceIdentifier => 1;
  public override PropertyInfo ItemIdentifier => typeof( Item ).GetProperty( nameof( Item.Id ) );
}
