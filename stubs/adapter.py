#!/usr/bin/env python3
"""Stand-in for the USB-to-CAN/LIN adapter, on the device end of a serial line (stubs/line.sh).

Frames both ways: 68 LEN_lo LEN_hi CMD payload SUM 16 (LEN = 1 + payload length, SUM = 8-bit
sum of every byte before it). It answers:
  41 link            -> 41 6C
  01 CAN transmit    -> 81 report of the same frame as received (ch dir=0 time type id dlc data)
  52 LIN slave data  -> stored (per row: ID, length, data)
  11 LIN master task -> 91 report for that ID with the stored response (E-Code 0), or E-Code 1
                        and no data when none is stored
  04, 05, 47, 53, 55 -> taken silently
Every frame it takes is printed as a hex line on stdout.
Usage: adapter.py DEVICE
"""
import os
import struct
import sys
import time


def frame(cmd, payload):
    body = bytes([0x68, (len(payload) + 1) & 0xFF, (len(payload) + 1) >> 8, cmd]) + bytes(payload)
    return body + bytes([sum(body) & 0xFF, 0x16])


def main():
    fd = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
    start = time.monotonic()
    slave = {}
    buf = b""
    while True:
        buf += os.read(fd, 4096)
        while True:
            i = buf.find(b"\x68")
            if i < 0:
                buf = b""
                break
            buf = buf[i:]
            if len(buf) < 3:
                break
            size = (buf[1] | buf[2] << 8) + 5
            if len(buf) < size:
                break
            f = buf[:size]
            if sum(f[:-2]) & 0xFF != f[-2] or f[-1] != 0x16:
                buf = buf[1:]
                continue
            buf = buf[size:]
            print(f.hex(" ").upper(), flush=True)
            cmd, p = f[3], f[4:-2]
            ms = struct.pack("<I", int((time.monotonic() - start) * 1000) & 0xFFFFFFFF)
            out = None
            if cmd == 0x41:
                out = frame(0x41, b"\x6c")
            elif cmd == 0x01:
                out = frame(0x81, p[0:1] + b"\x00" + ms + p[1:])
            elif cmd == 0x52:
                slave.clear()
                rows, k = p[1], 2
                for _ in range(rows):
                    slave[p[k]] = p[k + 2:k + 2 + p[k + 1]]
                    k += 2 + p[k + 1]
            elif cmd == 0x11:
                lin_id = p[2]
                if lin_id in slave:
                    data = slave[lin_id]
                    out = frame(0x91, p[0:1] + b"\x00" + ms + bytes([lin_id, 0, len(data)]) + data)
                else:
                    out = frame(0x91, p[0:1] + b"\x00" + ms + bytes([lin_id, 1, 0]))
            if out:
                os.write(fd, out)


if __name__ == "__main__":
    main()
