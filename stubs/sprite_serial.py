#!/usr/bin/env python3
"""Stand-in for a Sprite unit on a serial link, for SpriteConfigurator (009 NonIpComm, CasComm,
Map27Comm, ZalnodorComm). The Sprite protocol side is the unit of sprite_unit.py; this file adds
the link framing the unit speaks as the terminal (DTE), the program playing the radio:
  packet   PacketLayer frames (STX, two 7-bit length bytes, DLE-escaped body XOR 0x33, CRC-16
           0x1021 big-endian, ETX) around a 4-byte TinyHeader and the Sprite message (NonIp, CAS)
  map27    MAP27 link frames (SYN DLE STX body DLE ETX CRC): answers the Link Request with a Link
           Ack, acknowledges every transfer, keeps the link alive, and sends its replies as 8-bit
           data messages holding the 3-byte Tait TinyHeader and the Sprite message
  zalnodor NEXEDGE long data (STX text ETX): gG + one address + Base95(4-byte TinyHeader + Sprite
           message) + 2-digit sequence; acknowledges data frames, never an acknowledgement
The port is a pseudo-terminal linked as COMn in the given folder (the program's working folder);
the program runs with LD_PRELOAD=stubs/ptyshim.so so Mono's SerialPort accepts it.
    python3 stubs/sprite_serial.py --link packet|map27|zalnodor --com N [--dir D] [--table FILE]
"""
import os
import pty
import re
import select
import struct
import time
import tty

import sprite_unit as su

DLE, STX, ETX, SYN = 0x10, 0x02, 0x03, 0x16
APP_SPRITE = 1


def tiny4(length):
    """Zalnodor-form TinyHeader: src 8, dst 8, protocol 4 (Raw), length 12 bits."""
    return struct.pack('>I', (APP_SPRITE << 24) | (APP_SPRITE << 16) | (length & 0xFFF))


def tiny3(length):
    """Tait-form TinyHeader: src 6, dst 6, protocol 5 (Raw), length 7 bits."""
    v = (APP_SPRITE << 18) | (APP_SPRITE << 12) | (length & 0x7F)
    return bytes([v >> 16 & 0xFF, v >> 8 & 0xFF, v & 0xFF])


def crc16_1021(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc ^ 0xFFFF


def _map27_table():
    # Byte-swapped entries of the reflected 0xA001 CRC-16 table, as the MAP27 link uses them.
    table = []
    for i in range(256):
        c = i
        for _ in range(8):
            c = (c >> 1) ^ 0xA001 if c & 1 else c >> 1
        table.append(((c & 0xFF) << 8) | (c >> 8))
    return table


MAP27_TABLE = _map27_table()


def map27_crc_step(crc, b):
    t = MAP27_TABLE[((crc >> 8) ^ b) & 0xFF]
    return ((t & 0xFF00) ^ (crc << 8) ^ (t & 0xFF)) & 0xFFFF


def base95_format(data):
    data = data + bytes(-len(data) % 4)
    out = bytearray()
    for i in range(0, len(data), 4):
        v = struct.unpack('>I', data[i:i + 4])[0]
        digits = []
        for _ in range(5):
            digits.append(v % 95 + 32)
            v //= 95
        out += bytes(reversed(digits))
    return bytes(out)


def base95_parse(text):
    if not text or len(text) % 5:
        raise su.ParseError('base95 length')
    out = bytearray()
    for i in range(0, len(text), 5):
        v = 0
        for c in text[i:i + 5]:
            if not 32 <= c <= 126:
                raise su.ParseError('base95 digit')
            v = v * 95 + c - 32
        out += struct.pack('>I', v & 0xFFFFFFFF)
    return bytes(out)


def stx_etx_frames(rx):
    """Takes each complete STX ... ETX frame out of the buffer rx; an unfinished one stays."""
    while True:
        s = rx.find(bytes([STX]))
        e = rx.find(bytes([ETX]), s + 1)
        if s < 0 or e < 0:
            if s < 0:
                rx.clear()
            return
        frame = bytes(rx[s + 1:e])
        del rx[:e + 1]
        yield frame

class PacketLink:
    """PacketLayer framing (002 Packets/PacketLayer.cs) with the 4-byte TinyHeader."""

    def __init__(self, port):
        self.port, self.rx = port, bytearray()

    def feed(self, data):
        self.rx += data
        for frame in stx_etx_frames(self.rx):
            if len(frame) < 2 or not frame[0] & frame[1] & 0x80:
                continue
            length = ((frame[0] & 0x7F) << 7) | (frame[1] & 0x7F)
            body, esc = bytearray(), False
            for b in frame[2:]:
                if esc:
                    body.append(b ^ 0x33)
                    esc = False
                elif b == DLE:
                    esc = True
                else:
                    body.append(b)
            if len(body) != length + 2 or crc16_1021(body[:-2]) != struct.unpack('>H', body[-2:])[0]:
                self.port.log('bad packet frame %s' % frame.hex())
                continue
            if length >= 4:
                self.port.deliver(bytes(body[4:length]))

    def send(self, msg):
        body = tiny4(len(msg)) + msg
        body += struct.pack('>H', crc16_1021(body))
        out = bytearray([STX, 0x80 | (len(body) - 2) >> 7 & 0x7F, 0x80 | (len(body) - 2) & 0x7F])
        for b in body:
            out += bytes([DLE, b ^ 0x33]) if b in (STX, ETX, DLE) else bytes([b])
        self.port.write(bytes(out + bytes([ETX])))

    def periodic(self):
        pass


class Map27Link:
    """The terminal's side of the MAP27 link layer (008 Map27/Map27Layer.cs)."""
    ADDRESS = bytes([0x00, 0x00, 0x01])   # MPT1327 prefix 0, ident 1

    def __init__(self, port):
        self.port = port
        self.rx, self.state = bytearray(), 'idle'
        self.connected = False
        self.vr = 1           # next transfer number expected from the program
        self.vs = 1           # number of our next transfer
        self.acked = 1        # first of our transfers the program has not acknowledged
        self.credit = 0       # transfers the program will take beyond self.acked
        self.queue = []
        self.last_la = 0.0

    def frame(self, body):
        crc, out = 0xFFFF, bytearray([SYN, DLE, STX])
        for b in body:
            crc = map27_crc_step(crc, b)
            out += bytes([b, b]) if b == DLE else bytes([b])
        for b in (DLE, ETX):
            crc = map27_crc_step(crc, b)
        crc ^= 0xFFFF
        self.port.write(bytes(out + bytes([DLE, ETX, crc >> 8, crc & 0xFF])))

    def link_ack(self):
        self.last_la = time.time()
        self.frame(bytes([0x02, self.vr, 0x01, 0x00]))

    def feed(self, data):
        for b in data:
            self.byte(b)

    def byte(self, b):
        s = self.state
        if s == 'idle':
            if b == SYN:
                self.body, self.crc, self.state = bytearray(), 0xFFFF, 'start0'
        elif s == 'start0':
            self.state = 'start1' if b == DLE else ('start0' if b == SYN else 'idle')
        elif s == 'start1':
            self.state = 'body' if b == STX else ('start0' if b == SYN else 'idle')
        elif s == 'body':
            self.crc = map27_crc_step(self.crc, b)
            if b == DLE:
                self.state = 'esc'
            else:
                self.body.append(b)
        elif s == 'esc':
            if b == ETX:
                self.crc = map27_crc_step(self.crc, b)
                self.state = 'crc0'
            elif b == DLE:      # a doubled DLE counts once in the CRC
                self.body.append(b)
                self.state = 'body'
            else:
                self.state = 'idle'
        elif s == 'crc0':
            self.crc_read, self.state = b << 8, 'crc1'
        elif s == 'crc1':
            self.state = 'idle'
            if (self.crc_read | b) == self.crc ^ 0xFFFF and len(self.body) >= 4:
                self.link_message(bytes(self.body))
            else:
                self.port.log('bad MAP27 frame')

    def link_message(self, m):
        if m[0] == 0x01:        # Link Request: accept it with a Link Ack
            self.port.log('MAP27 link request')
            self.connected, self.vr, self.vs, self.acked, self.queue = False, 1, 1, 1, []
            self.link_ack()
        elif m[0] == 0x02:      # Link Ack: N(R) and credits from the program
            if not self.connected:
                self.port.log('MAP27 link established')
            self.connected = True
            self.acked, self.credit = m[1], m[2]
            if (self.vs - self.acked) & 0xFF > 8:
                # The program expects a number we never sent: its link restarted (a new session
                # takes its numbers from our Link Ack), so continue from the number it expects.
                self.vs = self.acked
            self.pump()
        elif m[0] == 0x04:      # Link Transfer
            if m[1] == self.vr:
                self.transfer(m[4:])
            self.vr = (m[1] + 1) & 0xFF
            self.link_ack()

    def transfer(self, msg):
        code = msg[0]
        if code in (0x81, 0x82) and len(msg) > 5:
            # code, address (3), options (count in the low nibble), encoding byte, data
            data = msg[6 + (msg[4] & 0x0F):]
            if len(data) > 3 and data[0] >> 2 == APP_SPRITE:
                length = data[2] & 0x7F
                self.port.deliver(data[3:3 + length])

    def send(self, msg):
        data = tiny3(len(msg)) + msg
        code = 0x81 if len(data) <= 22 else 0x82
        self.queue.append(bytes([code]) + self.ADDRESS + bytes([0x00, 0x87]) + data)
        self.pump()

    def pump(self):
        while self.queue and self.connected and ((self.vs - self.acked) & 0xFF) < self.credit:
            self.frame(bytes([0x04, self.vs, 0x01, 0x00]) + self.queue.pop(0))
            self.vs = (self.vs + 1) & 0xFF

    def periodic(self):
        if self.connected and time.time() - self.last_la > 10:
            self.link_ack()


class ZalnodorLink:
    """The terminal's side of NEXEDGE long data (008 Zalnodor)."""
    ADDRESS = 'U00001'
    DATA = re.compile(r'^gG([UGB]\d{5})([UGB]\d{5})(.+)(\d{2})$', re.S)

    def __init__(self, port):
        self.port, self.rx, self.seq = port, bytearray(), 0

    def next_seq(self):
        self.seq = (self.seq + 1) % 100
        return self.seq

    def feed(self, data):
        self.rx += data
        for frame in stx_etx_frames(self.rx):
            text = frame.decode('latin-1')
            m = self.DATA.match(text)
            if not m:
                if not text[:1].isdigit():
                    self.port.log('frame not understood: %r' % text[:60])
                continue        # acknowledgements and other commands: never acknowledged
            self.write('0g%s%02d' % (m.group(4), self.next_seq()))
            try:
                padded = base95_parse(m.group(3).encode('latin-1'))
            except su.ParseError as ex:
                self.port.log('bad Base95 data (%s)' % ex)
                continue
            if len(padded) >= 4 and padded[0] == APP_SPRITE:
                length = struct.unpack('>H', padded[2:4])[0] & 0xFFF
                self.port.deliver(padded[4:4 + length])

    def write(self, text):
        self.port.write(bytes([STX]) + text.encode('latin-1') + bytes([ETX]))

    def send(self, msg):
        b95 = base95_format(tiny4(len(msg)) + msg).decode('latin-1')
        self.write('gG%s%s%02d' % (self.ADDRESS, b95, self.next_seq()))

    def periodic(self):
        pass


LINKS = {'packet': PacketLink, 'map27': Map27Link, 'zalnodor': ZalnodorLink}


class SerialPort:
    def __init__(self, unit, link, number, folder, log):
        self.unit, self.log = unit, log
        self.link = LINKS[link](self)
        self.path = os.path.join(folder, 'COM%d' % number)
        self.master, self.slave = pty.openpty()
        tty.setraw(self.slave)
        if os.path.lexists(self.path):
            os.remove(self.path)
        os.symlink(os.ttyname(self.slave), self.path)

    def write(self, data):
        os.write(self.master, data)

    def deliver(self, msg):
        for reply in self.unit.handle(msg):
            self.link.send(reply)

    def run(self):
        while True:
            r, _, _ = select.select([self.master], [], [], 1.0)
            if r:
                self.link.feed(os.read(self.master, 4096))
            self.link.periodic()


def main():
    p = su.unit_args('Sprite unit stand-in on a serial link (pty linked as COMn)')
    p.add_argument('--link', choices=sorted(LINKS), required=True)
    p.add_argument('--com', type=int, default=1)
    p.add_argument('--dir', default='.', help="folder of the link, the program's working folder")
    a = p.parse_args()
    log = su.make_log(a.quiet, 'sprite-' + a.link)
    port = SerialPort(su.SpriteUnit(a.table, a.features, log, a.version), a.link, a.com, a.dir, log)
    log('Sprite %s %s on %s -> %s' % (port.unit.platform, port.unit.version, port.path, os.ttyname(port.slave)))
    port.run()


if __name__ == '__main__':
    main()
