#!/usr/bin/env python3
"""Stand-in for a DL/T 645 electricity meter, on the device end of a serial line (stubs/line.sh).

Frame: 68, address (6 bytes BCD, low first), 68, control, length, data (+33h), CS, 16; leading
FE bytes are skipped. It answers frames for its own address (AA bytes match any digit pair):
  reads (97: 01 02 03, 07: 11 12)  -> its own value for the DI, or an error reply for a DI it
                                      does not know
  read address (07: 13)            -> its address
  writes (97: 04 0A 0C 0F, 07: 14 15 16 17 18 19) -> a normal reply with no data
  broadcast (address 99 x 6, or 08) -> no reply
Every frame it takes is printed as a hex line on stdout.
Usage: meter.py DEVICE [ADDRESS]   (ADDRESS: 12 digits, default 000000000123)
"""
import os
import sys

# value bytes, low byte first, per DI (2-byte DIs of DL645-97, 4-byte DIs of DL645-07)
VALUES = {
    0x9010: bytes.fromhex("78 56 34 12"),        # active energy 123456.78 kWh
    0xB611: bytes.fromhex("20 02"),              # phase A voltage 220 V
    0x00010000: bytes.fromhex("78 56 34 12"),    # forward active energy 123456.78 kWh
    0x02010100: bytes.fromhex("00 22"),          # phase A voltage 220.0 V
}
READS = {0x01, 0x02, 0x03, 0x11, 0x12}
WRITES = {0x04, 0x0A, 0x0C, 0x0F, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19}


def frame(addr, code, data):
    body = bytes([0x68]) + addr + bytes([0x68, code, len(data)]) + bytes((b + 0x33) & 0xFF for b in data)
    return b"\xfe\xfe" + body + bytes([sum(body) & 0xFF, 0x16])


def answer(own, f):
    addr, code, data = f[1:7], f[8], bytes((b - 0x33) & 0xFF for b in f[10:-2])
    if addr == b"\x99" * 6 or code == 0x08:
        return None
    if any(a != 0xAA and a != o for a, o in zip(addr, own)):
        return None
    if code == 0x13:
        return frame(own, 0x93, own)
    if code in READS:
        dilen = 2 if code <= 0x03 else 4
        di = int.from_bytes(data[:dilen], "little")
        if len(data) >= dilen and di in VALUES:
            return frame(own, code | 0x80, data[:dilen] + VALUES[di])
        return frame(own, code | 0xC0, b"\x02")
    if code in WRITES:
        return frame(own, code | 0x80, b"")
    return frame(own, code | 0xC0, b"\x01")


def main():
    digits = sys.argv[2] if len(sys.argv) > 2 else "000000000123"
    own = bytes.fromhex(digits)[::-1]
    fd = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
    buf = b""
    while True:
        buf += os.read(fd, 4096)
        while True:
            i = buf.find(b"\x68")
            if i < 0:
                buf = b""
                break
            buf = buf[i:]
            if len(buf) < 10:
                break
            if buf[7] != 0x68:
                buf = buf[1:]
                continue
            size = buf[9] + 12
            if len(buf) < size:
                break
            f = buf[:size]
            if sum(f[:-2]) & 0xFF != f[-2] or f[-1] != 0x16:
                buf = buf[1:]
                continue
            buf = buf[size:]
            print(f.hex(" ").upper(), flush=True)
            out = answer(own, f)
            if out:
                os.write(fd, out)


if __name__ == "__main__":
    main()
