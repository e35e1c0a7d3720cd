/*
 * Event data for an opened TCP connection; it carries no values.
 */
namespace Ixsarix.Pegasus.Interop.EventArgs
{
  public class DynamicUpdaterHasConnectedEventArgs : System.EventArgs
  {
  }
}
