/*
 * Event data carrying the version number that the server reports as latest.
 */
namespace Ixsarix.Pegasus.Interop.EventArgs
{
  public class DynamicUpdaterHasVersionReceived : System.EventArgs
  {
    public int Version { get; set; }
  }
}
