#!/usr/bin/env python3
"""Stand-in for a u-blox M8 GNSS receiver on a serial port (UBX protocol 18, legacy CFG messages).

Makes a pseudo-terminal and links FOLDER/COM<n> to it, so a program started in FOLDER (Mono opens
"COMn" as ./COMn; preload stubs/ptyshim.so) talks to this receiver. The receiver keeps its
configuration blocks (CFG-PRT for UART1, RATE, TP5, SBAS, GNSS, NAV5, NMEA, MSG) as state:
polls answer with the current values, sets of the right length are applied and get ACK-ACK,
a wrong length gets ACK-NAK. It answers only while the port runs at its UART1 baud rate, and
a CFG-PRT set changes that rate after the ACK. CFG-CFG clear/save/load work on a saved copy
kept in FOLDER/COM<n>.flash.json (the receiver starts from it when present).

Usage: python3 ublox_m8.py PORT_NUMBER [FOLDER]
"""
import json
import os
import pty
import select
import signal
import struct
import sys
import termios
import tty

ACK_ACK, ACK_NAK = (0x05, 0x01), (0x05, 0x00)
MON_VER = (0x0A, 0x04)
CFG = 0x06
PRT, MSG, RATE, CFG_CFG, NMEA, SBAS, NAV5, TP5, GNSS = 0x00, 0x01, 0x08, 0x09, 0x17, 0x16, 0x24, 0x31, 0x3E
SPEEDS = {getattr(termios, 'B%d' % r): r for r in (4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600)}
# NAV5 mask bit -> payload byte ranges that the bit applies (u-blox M8 CFG-NAV5 layout)
NAV5_MASK = {0: [(2, 3)], 1: [(12, 13)], 2: [(3, 12)], 3: [(13, 14)], 4: [(14, 20)],
             5: [(20, 22)], 6: [(22, 23), (28, 30)], 7: [(23, 24)], 8: [(24, 26)], 10: [(30, 31)]}
# CFG-CFG section bits: ioPort (PRT), msgConf (MSG), navConf (the navigation blocks)
SECTIONS = {0: ['PRT'], 1: ['MSG'], 3: ['RATE', 'TP5', 'SBAS', 'GNSS', 'NAV5', 'NMEA']}


def defaults():
    gnss = bytes([0, 32, 32, 7]) + b''.join(struct.pack('<BBBBI', *b) for b in (
        (0, 8, 16, 0, 0x01010001), (1, 1, 3, 0, 0x01010001), (2, 4, 8, 0, 0x01010000),
        (3, 8, 16, 0, 0x01010000), (4, 0, 8, 0, 0x01010000), (5, 0, 3, 0, 0x05050001),
        (6, 8, 14, 0, 0x01010001)))
    msg = {}
    for cls_id in [(0xF0, i) for i in range(0x10)] + [(0xF1, 0x00), (0xF1, 0x04)]:
        on = cls_id in ((0xF0, 0x00), (0xF0, 0x01), (0xF0, 0x02), (0xF0, 0x03), (0xF0, 0x04), (0xF0, 0x05))
        msg['%02X%02X' % cls_id] = bytes([1 if on else 0] * 5 + [0]).hex()
    return {
        'PRT': struct.pack('<BBHIIHHHH', 1, 0, 0, 0x8C0, 9600, 0x07, 0x03, 0, 0).hex(),
        'RATE': struct.pack('<HHH', 1000, 1, 1).hex(),
        'TP5': [struct.pack('<BBHhhIIIIiI', 0, 1, 0, 50, 0, 1000000, 1000000, 0, 100000, 0, 0x77).hex(),
                struct.pack('<BBHhhIIIIiI', 1, 1, 0, 50, 0, 4, 1, 0, 0, 0, 0xEB).hex()],
        'SBAS': struct.pack('<BBBBI', 1, 3, 3, 0, 0).hex(),
        'GNSS': gnss.hex(),
        'NAV5': struct.pack('<HBBiIbBHHHHBBBB2sHB5s', 0xFFFF, 0, 3, 0, 10000, 5, 0, 250, 250, 100, 300,
                            0, 60, 0, 0, b'', 0, 0, b'').hex(),
        'NMEA': struct.pack('<BBBBIBBBBH6s', 0, 0x41, 0, 0x02, 0, 0, 0, 0, 1, 0, b'').hex(),
        'MSG': msg,
    }


def frame(cls, mid, payload=b''):
    body = bytes([cls, mid]) + struct.pack('<H', len(payload)) + payload
    a = b = 0
    for x in body:
        a = (a + x) & 0xFF
        b = (b + a) & 0xFF
    return b'\xb5\x62' + body + bytes([a, b])


class Receiver:
    def __init__(self, number, folder):
        self.link = os.path.join(folder, 'COM%d' % number)
        self.flash_file = self.link + '.flash.json'
        self.saved = defaults()
        if os.path.exists(self.flash_file):
            with open(self.flash_file) as f:
                self.saved.update(json.load(f))
        self.state = json.loads(json.dumps(self.saved))
        self.master, self.slave = pty.openpty()  # the slave stays open here too: no EIO between sessions
        tty.setraw(self.slave)
        if os.path.lexists(self.link):
            os.remove(self.link)
        os.symlink(os.ttyname(self.slave), self.link)
        self.rx = bytearray()

    @property
    def baud(self):
        return struct.unpack_from('<I', bytes.fromhex(self.state['PRT']), 8)[0]

    def in_step(self):
        """True when the program's side of the line runs at the receiver's baud rate."""
        return SPEEDS.get(termios.tcgetattr(self.slave)[5]) == self.baud

    def send(self, cls, mid, payload=b''):
        if self.in_step():
            os.write(self.master, frame(cls, mid, payload))

    def run(self):
        print('u-blox M8 stand-in on %s -> %s at %d baud' % (self.link, os.ttyname(self.slave), self.baud), flush=True)
        while True:
            select.select([self.master], [], [])
            data = os.read(self.master, 4096)
            if not self.in_step():
                self.rx.clear()  # at another rate the bytes are noise to a UART
                continue
            self.rx += data
            self.parse()

    def parse(self):
        while True:
            start = self.rx.find(b'\xb5\x62')
            if start < 0:
                del self.rx[:-1]
                return
            del self.rx[:start]
            if len(self.rx) < 6:
                return
            length = struct.unpack_from('<H', self.rx, 4)[0]
            if len(self.rx) < length + 8:
                return
            msg = bytes(self.rx[:length + 8])
            if frame(msg[2], msg[3], msg[6:-2]) != msg:
                del self.rx[:2]  # bad checksum: dropped, as a receiver does
                continue
            del self.rx[:length + 8]
            self.handle(msg[2], msg[3], msg[6:-2])

    def handle(self, cls, mid, p):
        print('<- %02X %02X %s' % (cls, mid, p.hex()), flush=True)
        if (cls, mid) == MON_VER and not p:
            ext = [b'FWVER=SPG 3.01', b'PROTVER=18.00', b'GPS;GLO;GAL;BDS', b'SBAS;IMES;QZSS']
            self.send(*MON_VER, b'ROM CORE 3.01 (107888)'.ljust(30, b'\0') + b'00080000'.ljust(10, b'\0')
                      + b''.join(e.ljust(30, b'\0') for e in ext))
        elif cls == CFG:
            ok = self.configure(mid, p)
            if ok is not None:
                self.send(*(ACK_ACK if ok else ACK_NAK), bytes([cls, mid]))

    def configure(self, mid, p):
        """Answers a poll or applies a set; returns True/False for ACK-ACK/ACK-NAK, None to stay silent."""
        s = self.state
        blocks = {RATE: ('RATE', 6), SBAS: ('SBAS', 8), NAV5: ('NAV5', 36), NMEA: ('NMEA', (4, 12, 20))}
        if mid == PRT:
            if len(p) <= 1:
                if p and p[0] != 1:
                    return False
                self.send(CFG, PRT, bytes.fromhex(s['PRT']))
                return True
            if len(p) != 20 or p[0] != 1:
                return False
            self.send(*ACK_ACK, bytes([CFG, PRT]))  # acknowledged at the old rate, then the rate changes
            s['PRT'] = p.hex()
            return None
        if mid == TP5:
            if len(p) <= 1:
                index = p[0] if p else 0
                if index > 1:
                    return False
                self.send(CFG, TP5, bytes.fromhex(s['TP5'][index]))
                return True
            if len(p) != 32 or p[0] > 1:
                return False
            s['TP5'][p[0]] = p.hex()
            return True
        if mid == MSG:
            if len(p) == 2:
                self.send(CFG, MSG, p + bytes.fromhex(s['MSG'].get(p.hex().upper(), '00' * 6)))
                return True
            if len(p) not in (3, 8):
                return False
            rates = bytearray.fromhex(s['MSG'].get(p[:2].hex().upper(), '00' * 6))
            if len(p) == 3:
                rates[1] = p[2]  # rate on the port the message came in on: UART1
            else:
                rates[:] = p[2:]
            s['MSG'][p[:2].hex().upper()] = rates.hex()
            return True
        if mid == GNSS:
            if not p:
                self.send(CFG, GNSS, bytes.fromhex(s['GNSS']))
                return True
            if len(p) < 4 or len(p) != 4 + 8 * p[3]:
                return False
            s['GNSS'] = p.hex()
            return True
        if mid == CFG_CFG:
            if len(p) not in (12, 13):
                return False
            clear, save, load = struct.unpack_from('<III', p)
            for bit, names in SECTIONS.items():
                for name in names:
                    if clear >> bit & 1:
                        self.saved[name] = defaults()[name]
                    if save >> bit & 1:
                        self.saved[name] = json.loads(json.dumps(s[name]))
                    if load >> bit & 1:
                        s[name] = json.loads(json.dumps(self.saved[name]))
            with open(self.flash_file, 'w') as f:
                json.dump(self.saved, f, indent=1)
            return True
        if mid in blocks:
            name, size = blocks[mid]
            if not p:
                self.send(CFG, mid, bytes.fromhex(s[name]))
                return True
            if len(p) not in (size if isinstance(size, tuple) else (size,)):
                return False
            if mid == NAV5:
                current = bytearray.fromhex(s[name])
                mask = struct.unpack_from('<H', p)[0]
                for bit, ranges in NAV5_MASK.items():
                    for a, b in ranges if mask >> bit & 1 else ():
                        current[a:b] = p[a:b]
                p = bytes(current)
            elif mid == NMEA and len(p) < 20:
                p = p + bytes.fromhex(s[name])[len(p):]  # older, shorter forms leave the rest as it was
            s[name] = p.hex()
            return True
        return False  # a CFG message this receiver does not know


def serve(unit):
    """Runs a stand-in until SIGTERM or SIGINT, then removes its COMn link."""
    def stop(*_):
        os.remove(unit.link)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    unit.run()


def main():
    if len(sys.argv) < 2:
        sys.exit(__doc__)
    serve(Receiver(int(sys.argv[1]), sys.argv[2] if len(sys.argv) > 2 else os.getcwd()))


if __name__ == '__main__':
    main()
