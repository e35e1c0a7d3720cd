/*
 * Explicit offsets fix the marshaled layout: header bytes at 0 and 1, a status flag at 2, and a
 * fixed 256-character inline string starting at offset 8.
 */
using System.Runtime.InteropServices;

namespace Ixsarix.Pegasus.Interop.Structs
{
  [StructLayout( LayoutKind.Explicit )]
  internal struct GmtSendUserInfo
  {
    [FieldOffset( 0 )] public byte GmtPrefix;
    [FieldOffset( 1 )] public byte MsgType;
    [FieldOffset( 2 )] public bool Success;
    [FieldOffset( 3 )] public int UserInfoLength;
    [FieldOffset( 8 )] [MarshalAs( UnmanagedType.ByValTStr , SizeConst = 256 )] public string UserInfo;
  }
}
