# Stand-in for the update server, a game's server not rebuilt here; it keeps the latest version.
import socket
import struct
import sys

latest = 0
server = socket.create_server(("127.0.0.1", int(sys.argv[1])))
while True:
    conn, _ = server.accept()
    with conn:
        f = conn.makefile("rb")
        while head := f.read(2):
            if head[1] == 1:
                (n,) = struct.unpack("<i", f.read(4))
                auth = f.read(n)
                conn.sendall(struct.pack("<BB?ix256s", 0x47, 2, n > 0, n, auth))
            elif head[1] == 3:
                f.read(6)
                conn.sendall(struct.pack("<BBBBIiii", 0x47, 4, 0, 1, 0, latest, 0, 0))
            elif head[1] == 5:
                (n,) = struct.unpack("<6xi", f.read(10))
                f.read(n)
                (size, version) = struct.unpack("<8xii", f.read(16))
                f.read(size)
                latest = latest + 1 if version == -1 else version
