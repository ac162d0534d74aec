#!/usr/bin/env python3
"""Stand-in for a u-blox ZED-F9P high-precision GNSS receiver (ZED-F9R with --module ZED-F9R: adds the
IMU's ESF-STATUS) on a serial port, for PointPerfectViewer.

It is the M8 stand-in (ublox_m8.py: pty linked as FOLDER/COM<n>, UBX framing, baud check) grown into
a generation 9 receiver, all from its own state:
- configuration as key/value items: CFG-VALSET (RAM layer) is applied and acknowledged, CFG-VALGET
  answers the values (ACK-NAK for a key it does not hold), a UART1 baud change applies after the ACK;
- a position that moves at --speed m/s (still while a base), NMEA GGA and RMC each second with the
  current UTC time, and answers to polls of NAV-PVT, NAV-HPPOSLLH, NAV-HPPOSECEF, NAV-SVIN,
  NAV-RELPOSNED, NAV-SAT, MON-SYS, MON-VER, RXM-SPARTNKEY, ESF-STATUS (F9R only);
- fix quality from its own clock: no fix for a few seconds after a boot, then a GNSS fix; while
  corrections arrive (RTCM3 or SPARTN bytes on UART1, or on UART2 with --uart2-rtcm) RTK float after
  4 s and RTK fixed after 10 s; RXM-RTCM / RXM-SPARTN report each correction used when enabled;
- as a base (CFG-TMODE survey-in or fixed) it surveys in and then sends the enabled RTCM3 messages
  (1005 with its surveyed ECEF position, MSM headers for 1074/1084/1094/1124, 1230, 4072);
- RXM-RAWX each second when enabled; SPARTN keys sent with RXM-SPARTNKEY are kept;
- CFG-RST reboots it: RAM configuration back to the defaults, run time and fix start again;
- with --d9s a NEO-D9S shares UART1: after CFG-VALSET enables the switch GPIO (0x10A3002E) and flips its
  polarity (0x10A30034) on the chip on the line, the other chip has the line (MON-VER MOD=NEO-D9S, its own
  CFG-VALSET/VALGET at --d9s-baud).

Usage: python3 ublox_f9p.py PORT_NUMBER [FOLDER] [--baud 230400] [--module ZED-F9P] [--lat 59.91]
       [--lon 10.75] [--height 80] [--speed 1.0] [--uptime 0] [--uart2-rtcm] [--d9s [--d9s-baud N]]
"""
import argparse
import math
import os
import select
import struct
import sys
import time
from datetime import datetime, timezone

from ublox_m8 import ACK_ACK, ACK_NAK, MON_VER, Receiver, frame, serve

NAV, RXM, CFG, MON, ESF = 0x01, 0x02, 0x06, 0x0A, 0x10
NAV_PVT, NAV_HPPOSECEF, NAV_HPPOSLLH, NAV_SAT, NAV_SVIN, NAV_RELPOSNED = 0x07, 0x13, 0x14, 0x35, 0x3B, 0x3C
RXM_RAWX, RXM_RTCM, RXM_SPARTN, RXM_SPARTNKEY = 0x15, 0x32, 0x33, 0x36
CFG_RST, CFG_VALSET, CFG_VALGET, MON_SYS, ESF_STATUS = 0x04, 0x8A, 0x8B, 0x39, 0x10
UART1_BAUD, TMODE_MODE = 0x40520001, 0x20030001
SWITCH_ENABLE, SWITCH_POLARITY = 0x10A3002E, 0x10A30034  # the GPIO that switches UART1 between F9 and D9S
# UART1 output rate keys of the RTCM3 messages -> message number
RTCM_KEYS = {0x209102BE: 1005, 0x2091035F: 1074, 0x20910364: 1084, 0x20910369: 1094,
             0x2091036E: 1124, 0x20910304: 1230, 0x209102FF: 4072}
RAWX_KEY, RXM_RTCM_KEY, RXM_SPARTN_KEY, NMEA_OUT = 0x209102A5, 0x20910269, 0x20910606, 0x10740002
GPS_EPOCH = datetime(1980, 1, 6, tzinfo=timezone.utc)
LEAP_SECONDS = 18
WGS84_A, WGS84_E2 = 6378137.0, 6.69437999014e-3


def defaults(baud):
    """RAM configuration after a boot (the keys the program reads or changes)."""
    return {UART1_BAUD: baud, 0x10730001: 1, 0x10730002: 1, 0x10730004: 1, 0x10730005: 1, 0x10740001: 1,
            NMEA_OUT: 1, 0x10740004: 0, TMODE_MODE: 0, 0x20030002: 0, 0x40030010: 60, 0x40030011: 500000,
            0x20110021: 0, 0x10080001: 1, 0x10060027: 1, 0x20A70001: 0, 0x40530001: 38400,
            SWITCH_ENABLE: 0, SWITCH_POLARITY: 0}


def signed(value, bits):
    return value - (1 << bits) if value >> (bits - 1) & 1 else value


def key_size(key):
    return {1: 1, 2: 1, 3: 2, 4: 4, 5: 8}[key >> 28 & 7]


def gps_seconds(now=None):
    """Seconds since the GPS epoch, in GPS time (UTC plus the leap seconds)."""
    return ((now or datetime.now(timezone.utc)) - GPS_EPOCH).total_seconds() + LEAP_SECONDS


def spartn_key_payload(keys):
    """UBX RXM-SPARTNKEY payload with (valid-from week, time of week, key) entries."""
    infos = b''.join(struct.pack('<BBHI', 0, len(k), week, tow) for week, tow, k in keys)
    return struct.pack('<BB2s', 1, len(keys), b'') + infos + b''.join(k for _, _, k in keys)


def ecef(lat, lon, height):
    la, lo = math.radians(lat), math.radians(lon)
    n = WGS84_A / math.sqrt(1 - WGS84_E2 * math.sin(la) ** 2)
    return ((n + height) * math.cos(la) * math.cos(lo), (n + height) * math.cos(la) * math.sin(lo),
            (n * (1 - WGS84_E2) + height) * math.sin(la))


def nmea(body):
    check = 0
    for c in body.encode():
        check ^= c
    return ('$%s*%02X\r\n' % (body, check)).encode()


def degrees_minutes(value, width):
    d = int(abs(value))
    return '%0*d%08.5f' % (width, d, (abs(value) - d) * 60)


def crc24q(data):
    crc = 0
    for b in data:
        crc ^= b << 16
        for _ in range(8):
            crc <<= 1
            if crc & 0x1000000:
                crc ^= 0x1864CFB
    return crc & 0xFFFFFF


class Bits:
    """Big-endian bit writer for RTCM3 payloads."""
    def __init__(self):
        self.value, self.count = 0, 0

    def put(self, bits, value):
        self.value = (self.value << bits) | (value & ((1 << bits) - 1))
        self.count += bits
        return self

    def bytes(self):
        pad = -self.count % 8
        return (self.value << pad).to_bytes((self.count + pad) // 8, 'big')


def rtcm_payload(number, station, position, tow_ms):
    """RTCM3 message payload: 1005 carries the station's ECEF position (m); MSM4 messages carry their
    header only; others their number and station."""
    if number == 1005:
        x, y, z = (int(round(v * 10000)) for v in position)
        return Bits().put(12, 1005).put(12, station).put(6, 0).put(4, 0b1110).put(38, x).put(2, 0) \
            .put(38, y).put(2, 0).put(38, z).bytes()
    if number in (1074, 1084, 1094, 1124):
        return Bits().put(12, number).put(12, station).put(30, tow_ms).put(1, 0).put(3, 0).put(7, 0) \
            .put(2, 0).put(2, 0).put(1, 0).put(3, 0).put(64, 0).put(32, 0).bytes()
    return Bits().put(12, number).put(12, station).put(8, 0).bytes()


def rtcm_frame(payload):
    body = b'\xd3' + struct.pack('>H', len(payload)) + payload
    return body + crc24q(body).to_bytes(3, 'big')


class F9Receiver(Receiver):
    def __init__(self, args):
        super().__init__(args.port, args.folder)  # pty and COMn link of the M8 stand-in
        self.args = args
        self.module = args.module
        self.start = time.monotonic()
        self.keys = []  # SPARTN keys: (valid-from week, time of week, key bytes)
        self.base_ecef = None  # surveyed or fixed base position (m), or a base's from RTCM 1005
        # --d9s: a NEO-D9S L-band receiver shares the UART; flipping the switch polarity on the chip
        # on the line (switch enabled) hands the line to the other chip
        self.d9s = {UART1_BAUD: args.d9s_baud or args.baud, SWITCH_ENABLE: 0, SWITCH_POLARITY: 0} if args.d9s else None
        self.on_d9s = False
        self.reboot(0)
        self.boot -= args.uptime  # powered on before the program connects

    def reboot(self, bbr_mask):
        self.config = defaults(self.args.baud)
        self.boot = time.monotonic()
        # a hot start keeps ephemeris and position: fix again after 2 s; warm 4 s; cold 8 s
        self.acquire = 2 if bbr_mask == 0 else 4 if bbr_mask < 0xFFFF else 8
        self.corrections_since = self.corrections_last = None
        self.survey_start = self.survey_end = None

    @property
    def active(self):
        """Configuration of the chip on the line."""
        return self.d9s if self.on_d9s else self.config

    @property
    def baud(self):
        return self.active[UART1_BAUD]

    def runtime(self):
        return time.monotonic() - self.boot

    def is_base(self):
        return self.config[TMODE_MODE] != 0

    def position(self):
        """lat, lon, height, speed (m/s), heading (deg) now."""
        speed = 0 if self.is_base() else self.args.speed
        dist = speed * (time.monotonic() - self.start)
        lat = self.args.lat + dist * math.cos(math.radians(45)) / 111320
        lon = self.args.lon + dist * math.sin(math.radians(45)) / (111320 * math.cos(math.radians(self.args.lat)))
        return lat, lon, self.args.height, speed, 45.0

    def quality(self):
        """NMEA fix quality: 0 none, 1 GNSS, 5 RTK float, 4 RTK fixed."""
        now = time.monotonic()
        if self.runtime() < self.acquire:
            return 0
        if self.args.uart2_rtcm:
            self.correction_received()
        if self.corrections_last is None or now - self.corrections_last > 10:
            self.corrections_since = None
            return 1
        since = now - self.corrections_since
        return 4 if since >= 10 else 5 if since >= 4 else 1

    def correction_received(self):
        now = time.monotonic()
        if self.corrections_last is None or now - self.corrections_last > 10:
            self.corrections_since = now
        self.corrections_last = now

    def accuracy(self):
        """Horizontal accuracy estimate (m) for the current quality."""
        return {0: 50.0, 1: 1.5, 5: 0.25, 4: 0.014}[self.quality()]

    def gps_time(self):
        now = datetime.now(timezone.utc)
        seconds = gps_seconds(now)
        return now, int(seconds // 604800), seconds % 604800

    def itow(self):
        return int(self.gps_time()[2] * 1000) & 0xFFFFFFFF

    # ---- output -------------------------------------------------------------------------------

    def run(self):
        print('u-blox %s stand-in on %s -> %s at %d baud' % (self.module, self.link, os.ttyname(self.slave), self.baud),
              flush=True)
        next_epoch = time.monotonic()
        while True:
            ready, _, _ = select.select([self.master], [], [], max(0.0, next_epoch - time.monotonic()))
            if ready:
                data = os.read(self.master, 4096)
                if not self.in_step():
                    self.rx.clear()
                    continue
                self.rx += data
                self.parse()
            if time.monotonic() >= next_epoch:
                next_epoch += 1.0
                if self.in_step():
                    self.epoch()

    def write(self, data):
        if self.in_step():
            os.write(self.master, data)

    def epoch(self):
        """Once a second: NMEA, a base's survey and RTCM3, RXM-RAWX (none reaches the line while the D9S has it)."""
        if self.on_d9s:
            return
        if self.config[NMEA_OUT]:
            self.write(self.gga() + self.rmc())
        if self.is_base():
            self.survey()
            if self.base_ecef and self.config[0x10740004]:
                for key, number in RTCM_KEYS.items():
                    if self.config.get(key):
                        self.write(rtcm_frame(self.rtcm(number)))
        if self.config.get(RAWX_KEY):
            self.send(RXM, RXM_RAWX, self.rawx())

    def gga(self):
        now = datetime.now(timezone.utc)
        lat, lon, height, _, _ = self.position()
        q = self.quality()
        age = '%.1f' % (time.monotonic() - self.corrections_last) if q in (4, 5) else ''
        return nmea('GNGGA,%s,%s,%s,%s,%s,%d,%02d,%.2f,%.1f,M,40.0,M,%s,' % (
            now.strftime('%H%M%S.%f')[:9], degrees_minutes(lat, 2), 'N' if lat >= 0 else 'S',
            degrees_minutes(lon, 3), 'E' if lon >= 0 else 'W', q, 12 if q else 0, 0.8 if q else 99.99,
            height - 40.0, age))

    def rmc(self):
        now = datetime.now(timezone.utc)
        lat, lon, _, speed, heading = self.position()
        q = self.quality()
        mode = {0: 'N', 1: 'A', 5: 'F', 4: 'R'}[q]
        return nmea('GNRMC,%s,%s,%s,%s,%s,%s,%.3f,%.2f,%s,,,%s,V' % (
            now.strftime('%H%M%S.%f')[:9], 'A' if q else 'V', degrees_minutes(lat, 2), 'N' if lat >= 0 else 'S',
            degrees_minutes(lon, 3), 'E' if lon >= 0 else 'W', speed * 1.943844, heading,
            now.strftime('%d%m%y'), mode))

    # ---- polls --------------------------------------------------------------------------------

    def nav_pvt(self):
        now = datetime.now(timezone.utc)
        lat, lon, height, speed, heading = self.position()
        q = self.quality()
        fix_type = 0 if q == 0 else 5 if self.is_base() and self.base_ecef else 3
        carrier = {4: 2, 5: 1}.get(q, 0)
        flags = (1 if q else 0) | (2 if q in (4, 5) else 0) | carrier << 6
        h_acc = int(self.accuracy() * 1000)
        vn, ve = (int(speed * 1000 * f(math.radians(heading))) for f in (math.cos, math.sin))
        return struct.pack('<IHBBBBBBIiBBBBiiiiIIiiiiiIIH6sihH', self.itow(), now.year, now.month, now.day,
                           now.hour, now.minute, now.second, 0x07, 50, now.microsecond * 1000, fix_type, flags,
                           0xE0, 12 if q else 0, int(lon * 1e7), int(lat * 1e7), int(height * 1000),
                           int((height - 40) * 1000), h_acc, h_acc * 2, vn, ve, 0, int(speed * 1000),
                           int(heading * 1e5), 100, 500000, 120, b'', 0, 0, 0)

    def hpposllh(self):
        lat, lon, height, _, _ = self.position()
        acc = int(self.accuracy() * 10000)
        return struct.pack('<B2sBIiiiibbbbII', 0, b'', 0 if self.quality() else 1, self.itow(), int(lon * 1e7),
                           int(lat * 1e7), int(height * 1000), int((height - 40) * 1000),
                           int(round((lon * 1e7 - int(lon * 1e7)) * 100)), int(round((lat * 1e7 - int(lat * 1e7)) * 100)),
                           0, 0, acc, acc * 2)

    def hpposecef(self):
        x, y, z = self.base_ecef if self.is_base() and self.base_ecef else ecef(*self.position()[:3])
        parts = [self.split_cm(v) for v in (x, y, z)]
        return struct.pack('<B3sIiiibbbBI', 0, b'', self.itow(), parts[0][0], parts[1][0], parts[2][0],
                           parts[0][1], parts[1][1], parts[2][1], 0 if self.quality() else 1,
                           int(self.accuracy() * 1.5 * 10000))

    @staticmethod
    def split_cm(meters):
        """Whole centimetres and the remaining 0.1 mm steps (-99..99)."""
        cm = int(meters * 100)
        return cm, int(round((meters * 100 - cm) * 100))

    def nav_svin(self):
        active = self.config[TMODE_MODE] == 1 and self.base_ecef is None
        duration = int(self.survey_time())
        mean = self.base_ecef or (ecef(*self.position()[:3]) if self.survey_start else (0, 0, 0))
        parts = [self.split_cm(v) for v in mean]
        return struct.pack('<B3sIIiiibbbBIIBB2s', 0, b'', self.itow(), duration, parts[0][0], parts[1][0],
                           parts[2][0], parts[0][1], parts[1][1], parts[2][1], 0, int(self.survey_accuracy() * 10000),
                           duration, 1 if self.base_ecef else 0, 1 if active else 0, b'')

    def survey_accuracy(self):
        """Mean position accuracy (m) of a survey-in: 2 m shrinking with the square root of its length."""
        if not self.survey_start:
            return 0.0
        return 2.0 / math.sqrt(1 + self.survey_time())

    def survey_time(self):
        """Seconds the survey-in has run (or ran, once it ended)."""
        return ((self.survey_end or time.monotonic()) - self.survey_start) if self.survey_start else 0

    def survey(self):
        """A survey-in ends when it ran its minimum time and reached its accuracy limit."""
        mode = self.config[TMODE_MODE]
        if mode == 2 and self.base_ecef is None:
            self.base_ecef = tuple(signed(self.config.get(k, 0), 32) / 100 + signed(self.config.get(hp, 0), 8) / 10000
                                   for k, hp in ((0x40030003, 0x20030006), (0x40030004, 0x20030007),
                                                 (0x40030005, 0x20030008)))
        if mode != 1 or self.base_ecef or self.quality() == 0:
            return
        if self.survey_start is None:
            self.survey_start = time.monotonic()
        if (self.survey_time() >= self.config[0x40030010]
                and self.survey_accuracy() * 10000 <= self.config[0x40030011]):
            self.base_ecef = ecef(*self.position()[:3])
            self.survey_end = time.monotonic()

    def relposned(self):
        """Rover position relative to the base of the RTCM 1005 received (or to its start point)."""
        here = ecef(*self.position()[:3])
        base = self.base_ecef or ecef(self.args.lat, self.args.lon, self.args.height)
        dx, dy, dz = (here[i] - base[i] for i in range(3))
        la, lo = math.radians(self.args.lat), math.radians(self.args.lon)
        north = -math.sin(la) * math.cos(lo) * dx - math.sin(la) * math.sin(lo) * dy + math.cos(la) * dz
        east = -math.sin(lo) * dx + math.cos(lo) * dy
        down = -(math.cos(la) * math.cos(lo) * dx + math.cos(la) * math.sin(lo) * dy + math.sin(la) * dz)
        length = math.sqrt(north ** 2 + east ** 2 + down ** 2)
        heading = math.degrees(math.atan2(east, north)) % 360
        q = self.quality()
        carrier = {4: 2, 5: 1}.get(q, 0)
        flags = (1 if q else 0) | (2 if q in (4, 5) else 0) | (4 if q in (4, 5) else 0) | carrier << 3
        cm = [self.split_cm(v) for v in (north, east, down, length)]
        acc = int(self.accuracy() * 10000)
        return struct.pack('<BBHIiiiii4sbbbbIIIII4sI', 1, 0, 0, self.itow(), cm[0][0], cm[1][0], cm[2][0], cm[3][0],
                           int(heading * 1e5), b'', cm[0][1], cm[1][1], cm[2][1], cm[3][1], acc, acc, acc * 2, acc,
                           1000000, b'', flags)

    def nav_sat(self):
        q = self.quality()
        svs = [(0, n, 30 + 3 * n % 20, 10 + 7 * n % 70, 40 * n % 360) for n in (2, 5, 12, 15, 24, 29)]
        svs += [(2, n, 28 + 5 * n % 18, 15 + 11 * n % 60, 55 * n % 360) for n in (3, 8, 13, 26)]
        body = b''.join(struct.pack('<BBBbhhI', g, n, cn0, elev, azim, 0, (7 | 8) if q else 1)
                        for g, n, cn0, elev, azim in svs)
        return struct.pack('<IBB2s', self.itow(), 1, len(svs), b'') + body

    def mon_sys(self):
        return struct.pack('<BBBBBBBBIHHHb5s', 0, 1, 20, 35, 30, 31, 5, 9, int(self.runtime()), 0, 0, 0, 42, b'')

    def mon_ver(self):
        ext = [b'ROM BASE 0x118B2060', b'FWVER=HPG 1.32', b'PROTVER=27.31',
               b'MOD=' + (b'NEO-D9S' if self.on_d9s else self.module.encode()),
               b'GPS;GLO;GAL;BDS', b'SBAS;QZSS']
        return b'EXT CORE 1.00 (0c87a7)'.ljust(30, b'\0') + b'00190000'.ljust(10, b'\0') + \
            b''.join(e.ljust(30, b'\0') for e in ext)

    def esf_status(self):
        calibration = 0 if self.runtime() < 5 else 1 if self.runtime() < 20 else 2
        sensors = (14, 13, 5, 16, 17, 18, 12)  # gyro X/Y/Z, accelerometer X/Y/Z, gyro temperature
        body = b''.join(struct.pack('<BBBB', t | 0xC0, calibration | 4, 100, 0) for t in sensors)
        fusion = 1 if calibration == 2 and self.config[0x10080001] else 0
        init = calibration << 2 | (2 if calibration == 2 else 1) << 5 | 2 << 8  # alignment, INS, IMU
        return struct.pack('<IBH5sB2sB', self.itow(), 2, init, b'', fusion, b'',
                           len(sensors)) + body

    def spartn_keys(self):
        return spartn_key_payload(self.keys)

    def rawx(self):
        _, week, tow = self.gps_time()
        meas = 8 if self.quality() else 0
        body = b''.join(struct.pack('<ddfBBBBHBBBBBB', 2.2e7 + n * 1e5, 1.15e8 + n * 5e5, 100.0, 0, 2 + n, 0, 0,
                                    64500, 40, 5, 3, 2, 7, 0) for n in range(meas))
        return struct.pack('<dHbBBB2s', tow, week, LEAP_SECONDS, meas, 1, 1, b'') + body

    def rtcm(self, number):
        return rtcm_payload(number, 0, self.base_ecef, int(self.gps_time()[2] * 1000) % 604800000)

    # ---- input --------------------------------------------------------------------------------

    def parse(self):
        """UBX frames, RTCM3 frames and SPARTN messages from the program."""
        while self.rx:
            first = self.rx[0]
            if first == 0xB5 and self.rx[1:2] in (b'\x62', b''):
                if len(self.rx) < 6:
                    return
                length = struct.unpack_from('<H', self.rx, 4)[0]
                if len(self.rx) < length + 8:
                    return
                msg = bytes(self.rx[:length + 8])
                if frame(msg[2], msg[3], msg[6:-2]) != msg:
                    del self.rx[:2]
                    continue
                del self.rx[:length + 8]
                self.handle(msg[2], msg[3], msg[6:-2])
            elif first == 0xD3:
                if len(self.rx) < 3:
                    return
                length = struct.unpack_from('>H', self.rx, 1)[0] & 0x3FF
                if len(self.rx) < length + 6:
                    return
                msg = bytes(self.rx[:length + 6])
                if crc24q(msg[:-3]) != int.from_bytes(msg[-3:], 'big'):
                    del self.rx[:1]
                    continue
                del self.rx[:length + 6]
                self.rtcm_received(msg[3:-3])
            elif first == 0x73:
                if len(self.rx) < 4:
                    return
                total = self.spartn_length()
                if total is None:
                    return
                tf = struct.unpack_from('>I', self.rx, 0)[0]
                if len(self.rx) < total:
                    return
                del self.rx[:total]
                self.correction_received()
                if self.config.get(RXM_SPARTN_KEY):
                    self.send(RXM, RXM_SPARTN, struct.pack('<BBHHH', 1, 2 << 1, 0, 0, tf >> 17 & 0x7F))
            else:
                del self.rx[:1]

    def spartn_length(self):
        """Length of the SPARTN message at the start of rx (None until its header is in)."""
        if len(self.rx) < 10:
            return None
        tf = struct.unpack_from('>I', self.rx, 0)[0]  # preamble 8, type 7, length 10, EAF 1, CRC type 2, CRC 4
        length, eaf, crc_type = tf >> 7 & 0x3FF, tf >> 6 & 1, tf >> 4 & 3
        header = 4 + (6 if self.rx[4] & 0x08 else 4)  # subtype 4, time tag type 1, time tag 16/32, ids 11
        auth = 0
        if eaf:
            if len(self.rx) < header + 2:
                return None
            indicator, auth_size = self.rx[header + 1] >> 3 & 7, self.rx[header + 1] & 7
            header += 2
            auth = [8, 12, 16, 32, 64][auth_size] if indicator > 1 and auth_size < 5 else 0
        return header + length + auth + crc_type + 1

    def rtcm_received(self, payload):
        number = payload[0] << 4 | payload[1] >> 4
        self.correction_received()
        if number == 1005 and not self.is_base():
            bits = int.from_bytes(payload, 'big')
            total = len(payload) * 8
            self.base_ecef = tuple(signed(bits >> (total - start - 38) & ((1 << 38) - 1), 38) / 10000
                                   for start in (34, 74, 114))
        if self.config.get(RXM_RTCM_KEY):
            self.send(RXM, RXM_RTCM, struct.pack('<BBHHH', 2, 2 << 1, 0, 0, number))

    def handle(self, cls, mid, p):
        polls = {(NAV, NAV_PVT): self.nav_pvt, (NAV, NAV_HPPOSLLH): self.hpposllh,
                 (NAV, NAV_HPPOSECEF): self.hpposecef, (NAV, NAV_SVIN): self.nav_svin,
                 (NAV, NAV_RELPOSNED): self.relposned, (NAV, NAV_SAT): self.nav_sat, (MON, MON_SYS): self.mon_sys,
                 MON_VER: self.mon_ver, (RXM, RXM_SPARTNKEY): self.spartn_keys}
        if self.module == 'ZED-F9R':
            polls[(ESF, ESF_STATUS)] = self.esf_status
        if self.on_d9s:
            polls = {MON_VER: self.mon_ver}
        if not p and (cls, mid) in polls:
            self.send(cls, mid, polls[(cls, mid)]())
        elif (cls, mid) == (RXM, RXM_SPARTNKEY) and not self.on_d9s:
            self.keys_received(p)
        elif (cls, mid) == (CFG, CFG_VALSET):
            self.valset(p)
        elif (cls, mid) == (CFG, CFG_VALGET):
            self.valget(p)
        elif (cls, mid) == (CFG, CFG_RST) and len(p) == 4 and not self.on_d9s:
            print('reset (navBbrMask %04X)' % struct.unpack_from('<H', p)[0], flush=True)
            self.reboot(struct.unpack_from('<H', p)[0])
        elif cls == CFG:
            self.send(*ACK_NAK, bytes([cls, mid]))

    def keys_received(self, p):
        if len(p) < 4:
            return
        count, ix, keys = p[1], 4, []
        for _ in range(count):
            _, size, week, tow = struct.unpack_from('<BBHI', p, ix)
            keys.append([week, tow, size])
            ix += 8
        for k in keys:
            k[2], ix = p[ix:ix + k[2]], ix + k[2]
        self.keys = [tuple(k) for k in keys]

    def valset(self, p):
        if len(p) < 4:
            self.send(*ACK_NAK, bytes([CFG, CFG_VALSET]))
            return
        values, ix = {}, 4
        while ix + 4 < len(p):
            key = struct.unpack_from('<I', p, ix)[0]
            size = key_size(key)
            values[key] = int.from_bytes(p[ix + 4:ix + 4 + size], 'little')
            ix += 4 + size
        if ix != len(p):
            self.send(*ACK_NAK, bytes([CFG, CFG_VALSET]))
            return
        self.send(*ACK_ACK, bytes([CFG, CFG_VALSET]))  # acknowledged at the old rate
        if p[1] & 1:  # RAM layer
            if TMODE_MODE in values and not self.on_d9s:
                self.base_ecef = self.survey_start = self.survey_end = None
            chip, polarity = self.active, self.active[SWITCH_POLARITY]
            chip.update(values)
            if self.d9s and chip[SWITCH_ENABLE] and chip[SWITCH_POLARITY] != polarity:
                self.on_d9s = not self.on_d9s
                print('UART1 switched to the %s' % ('NEO-D9S' if self.on_d9s else self.module), flush=True)

    def valget(self, p):
        if len(p) < 4 or (len(p) - 4) % 4:
            self.send(*ACK_NAK, bytes([CFG, CFG_VALGET]))
            return
        keys = struct.unpack_from('<%dI' % ((len(p) - 4) // 4), p, 4)
        if any(k not in self.active for k in keys):
            self.send(*ACK_NAK, bytes([CFG, CFG_VALGET]))
            return
        body = b''.join(struct.pack('<I', k) + self.active[k].to_bytes(key_size(k), 'little') for k in keys)
        self.send(CFG, CFG_VALGET, bytes([1, p[1], 0, 0]) + body)
        self.send(*ACK_ACK, bytes([CFG, CFG_VALGET]))


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument('port', type=int)
    parser.add_argument('folder', nargs='?', default=os.getcwd())
    parser.add_argument('--baud', type=int, default=230400)
    parser.add_argument('--module', default='ZED-F9P')
    parser.add_argument('--lat', type=float, default=59.9139)
    parser.add_argument('--lon', type=float, default=10.7522)
    parser.add_argument('--height', type=float, default=80.0)
    parser.add_argument('--speed', type=float, default=1.0)
    parser.add_argument('--d9s', action='store_true', help='a NEO-D9S shares UART1 (TW5390, TW5790)')
    parser.add_argument('--d9s-baud', type=int, help='the D9S UART baud rate (default: --baud)')
    parser.add_argument('--uptime', type=float, default=0, help='seconds it has run when the stand-in starts')
    parser.add_argument('--uart2-rtcm', action='store_true', help='corrections arrive on UART2 (e.g. a radio)')
    serve(F9Receiver(parser.parse_args()))


if __name__ == '__main__':
    main()
