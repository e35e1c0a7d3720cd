/*
 * Internal request holding the two header bytes, an integer length and an authorization byte
 * array.
 */
namespace Ixsarix.Pegasus.Interop.Structs
{
  internal struct GmtSendUserInfoRequest
  {
    public byte GmtPrefix;
    public byte MsgType;
    public int AuthorizationLength;
    public byte[] Authorization;
  }
}
