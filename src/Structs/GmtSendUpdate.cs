/*
 * Groups the two header bytes with packet index and count fields, an authorization byte array and
 * integer update fields; the array field is a reference, not inline bytes.
 */
namespace Ixsarix.Pegasus.Interop.Structs
{
  public struct GmtSendUpdate
  {
    public byte GmtPrefix;
    public byte MsgType;
    public byte PacketIndex;
    public byte PacketCnt;
    public uint UniqueId;
    public int AuthorizationLength;
    public byte[] Authorization;
    public int ChangeType;
    public int RscId;
    public int BufferSize;
    public int LastId;
  }
}
