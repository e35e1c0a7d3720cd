/*
 * Internal counterpart holding the two header bytes, packet index and count, an unsigned id and
 * three integer counters.
 */
namespace Ixsarix.Pegasus.Interop.Structs
{
  internal struct GmtSendUpdateList
  {
    public byte GmtPrefix;
    public byte MsgType;
    public byte PacketIndex;
    public byte PacketCnt;
    public uint UniqueId;
    public int RequestLastId;
    public int ChangeCnt;
    public int PacketLength;
  }
}
