/*
 * Carries the prefix and type bytes, followed by a 32-bit LastId value.
 */
namespace Ixsarix.Pegasus.Interop.Structs
{
  public struct GmtRequestUpdate
  {
    public byte GmtPrefix;
    public byte MsgType;
    public int LastId;
  }
}
