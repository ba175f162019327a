#!/usr/bin/env python3
"""Stand-in for a Modbus slave: its own 100 coils, discrete inputs, holding and input registers
(addresses 0-99; anything past them gives exception 02), answering 01-06, 15, 16, 22 and 23.

  modbus.py rtu DEVICE          serial RTU on the device end of stubs/line.sh (CRC16)
  modbus.py ascii DEVICE        serial ASCII (':' hex LRC CR LF)
  modbus.py tcp-listen PORT     Modbus TCP, listening on 127.0.0.1:PORT (for the tool's TcpClient)
  modbus.py tcp-connect PORT    Modbus TCP, connecting to 127.0.0.1:PORT (the tool's TcpServer)
  --slave N                     its unit address (default 10)
Every request it takes is printed as a hex line on stdout.
"""
import os
import select
import socket
import struct
import sys
import time

SIZE = 100
coils = [i % 2 for i in range(SIZE)]
inputs = [1 if i % 3 == 0 else 0 for i in range(SIZE)]
holding = list(range(SIZE))
input_regs = [1000 + i for i in range(SIZE)]


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def bits(values):
    out = bytearray((len(values) + 7) // 8)
    for i, v in enumerate(values):
        out[i // 8] |= v << (i % 8)
    return bytes(out)


def regs(values):
    return b"".join(struct.pack(">H", v) for v in values)


def in_range(addr, qty):
    return qty > 0 and addr + qty <= SIZE


def handle(pdu):
    """The response PDU for a request PDU."""
    func = pdu[0]
    try:
        if func in (1, 2, 3, 4):
            addr, qty = struct.unpack(">HH", pdu[1:5])
            table = {1: coils, 2: inputs, 3: holding, 4: input_regs}[func]
            if not in_range(addr, qty):
                return bytes([func | 0x80, 2])
            data = bits(table[addr:addr + qty]) if func <= 2 else regs(table[addr:addr + qty])
            return bytes([func, len(data)]) + data
        if func == 5:
            addr, value = struct.unpack(">HH", pdu[1:5])
            if not in_range(addr, 1):
                return bytes([func | 0x80, 2])
            coils[addr] = 1 if value == 0xFF00 else 0
            return pdu[:5]
        if func == 6:
            addr, value = struct.unpack(">HH", pdu[1:5])
            if not in_range(addr, 1):
                return bytes([func | 0x80, 2])
            holding[addr] = value
            return pdu[:5]
        if func == 15:
            addr, qty = struct.unpack(">HH", pdu[1:5])
            if not in_range(addr, qty):
                return bytes([func | 0x80, 2])
            for i in range(qty):
                coils[addr + i] = (pdu[6 + i // 8] >> (i % 8)) & 1
            return pdu[:5]
        if func == 16:
            addr, qty = struct.unpack(">HH", pdu[1:5])
            if not in_range(addr, qty):
                return bytes([func | 0x80, 2])
            holding[addr:addr + qty] = struct.unpack(">%dH" % qty, pdu[6:6 + 2 * qty])
            return pdu[:5]
        if func == 22:
            addr, and_mask, or_mask = struct.unpack(">HHH", pdu[1:7])
            if not in_range(addr, 1):
                return bytes([func | 0x80, 2])
            holding[addr] = (holding[addr] & and_mask) | (or_mask & ~and_mask & 0xFFFF)
            return pdu[:7]
        if func == 23:
            raddr, rqty, waddr, wqty = struct.unpack(">HHHH", pdu[1:9])
            if not in_range(raddr, rqty) or not in_range(waddr, wqty):
                return bytes([func | 0x80, 2])
            holding[waddr:waddr + wqty] = struct.unpack(">%dH" % wqty, pdu[10:10 + 2 * wqty])
            data = regs(holding[raddr:raddr + rqty])
            return bytes([func, len(data)]) + data
        return bytes([func | 0x80, 1])
    except (struct.error, IndexError):
        return bytes([func | 0x80, 3])


def serial(mode, path, unit):
    fd = os.open(path, os.O_RDWR | os.O_NOCTTY)
    buf = b""
    while True:
        # RTU: a request ends when the line has been quiet for 20 ms; ASCII: at CR LF.
        ready, _, _ = select.select([fd], [], [], 0.02 if buf else None)
        if ready:
            buf += os.read(fd, 4096)
            if mode == "rtu" or not buf.endswith(b"\r\n"):
                continue
        elif mode == "ascii":
            continue
        if mode == "rtu":
            adu, buf = buf, b""
            if len(adu) < 4 or crc16(adu) != 0:
                continue
            print(adu.hex(" ").upper(), flush=True)
            if adu[0] != unit:
                continue
            reply = bytes([unit]) + handle(adu[1:-2])
            os.write(fd, reply + struct.pack("<H", crc16(reply)))
        else:
            line, buf = buf[buf.find(b":") + 1:-2], b""
            try:
                adu = bytes.fromhex(line.decode())
            except ValueError:
                continue
            if len(adu) < 3 or sum(adu) & 0xFF:
                continue
            print(":" + line.decode(), flush=True)
            if adu[0] != unit:
                continue
            reply = bytes([unit]) + handle(adu[1:-1])
            text = ":" + (reply + bytes([-sum(reply) & 0xFF])).hex().upper() + "\r\n"
            os.write(fd, text.encode())


def tcp(conn):
    buf = b""
    while True:
        data = conn.recv(4096)
        if not data:
            return
        buf += data
        while len(buf) >= 7 and len(buf) >= 6 + struct.unpack(">H", buf[4:6])[0]:
            size = 6 + struct.unpack(">H", buf[4:6])[0]
            adu, buf = buf[:size], buf[size:]
            print(adu.hex(" ").upper(), flush=True)
            reply = handle(adu[7:])
            conn.sendall(adu[:4] + struct.pack(">H", len(reply) + 1) + adu[6:7] + reply)


def main():
    args = sys.argv[1:]
    unit = 10
    if "--slave" in args:
        i = args.index("--slave")
        unit = int(args[i + 1])
        del args[i:i + 2]
    mode, target = args[0], args[1]
    if mode in ("rtu", "ascii"):
        serial(mode, target, unit)
    elif mode == "tcp-listen":
        server = socket.socket()
        server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        server.bind(("127.0.0.1", int(target)))
        server.listen(1)
        while True:
            conn, _ = server.accept()
            with conn:
                tcp(conn)
    elif mode == "tcp-connect":
        while True:
            try:
                conn = socket.create_connection(("127.0.0.1", int(target)))
            except OSError:
                time.sleep(0.2)
                continue
            with conn:
                tcp(conn)
    else:
        sys.exit(__doc__)


if __name__ == "__main__":
    main()
