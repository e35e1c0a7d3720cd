/*
 * Packed sequential layout with no padding, so the two single-byte fields occupy exactly two
 * bytes.
 */
using System.Runtime.InteropServices;

namespace Ixsarix.Pegasus.Interop.Structs
{
  [StructLayout( LayoutKind.Sequential , Pack = 1 )]
  public struct GmtHeader
  {
    public byte GmtPrefix;
    public byte MsgType;
  }
}
