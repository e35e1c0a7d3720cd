/*
 * Event data carrying the login reply's success flag and user info text.
 */
namespace Ixsarix.Pegasus.Interop.EventArgs
{
  public class DynamicUpdaterHasLoginResponseReceived : System.EventArgs
  {
    public bool Success { get; set; }
    public string UserInfo { get; set; }
  }
}
