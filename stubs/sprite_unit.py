#!/usr/bin/env python3
"""Stand-in for a Sprite tracking unit (the device SpriteConfigurator configures).

It plays the unit's side of the Sprite protocol (009 Nordafen.SpriteLib.Protocol, encodings of
002 Nordafen.Common.ParseFormat) from state of its own:
  IMMEDIATE_REQUEST   -> IMMEDIATE_RESPONSE with a location report (firmware version, position)
  INFO_GET            -> INFO_GET_RESPONSE (features, orientation, ESN, flash ID, radio ESN/SN,
                         system ID, pending system ID, auth key)
  CONFIGURATION_GET   -> CONFIGURATION_GET_RESPONSE from its parameter table
  CONFIGURATION_SET   -> CONFIGURATION_SET_RESPONSE; control 1 saves the working values
  SYSTEM_ID_REQUEST   -> SYSTEM_ID_RESPONSE with a new pending 48-byte System ID
  COMMISSION_REQUEST  -> COMMISSION_RESPONSE. The unit is not commissioned and refuses every key.
Every reply carries the request's transaction ID.

The parameter table (stubs/sprite_unit/<Platform>-<version>.txt) holds one registered firmware
version: its platform, version and, per parameter ID, the encoding type and a starting value.

This file also runs the UDP side (option-board link): it listens on 127.0.0.1:4004 and answers
each datagram to its sender. sprite_serial.py runs the same unit over the serial links.
    python3 stubs/sprite_unit.py [--table FILE] [--features N] [--version V] [--host H] [--port P]
"""
import argparse
import os
import socket
import struct
import sys
import time

HERE = os.path.dirname(os.path.abspath(__file__))
DEFAULT_TABLE = os.path.join(HERE, 'sprite_unit', 'Gob-0.2.35.txt')

# SprMsgType
IMMEDIATE_REQUEST, IMMEDIATE_RESPONSE = 1, 2
CONFIGURATION_SET, CONFIGURATION_SET_RESPONSE = 8, 9
CONFIGURATION_GET, CONFIGURATION_GET_RESPONSE = 10, 11
SYSTEM_ID_REQUEST, SYSTEM_ID_RESPONSE = 32, 33
COMMISSION_REQUEST, COMMISSION_RESPONSE = 34, 35
INFO_GET, INFO_GET_RESPONSE = 36, 37

# SprInfoType / SprInfoResult
ORIENTATION, FEATURES, SYSTEM_ID, AUTH_KEY, SYSTEM_ID_PENDING, ESN, FLASH_ID, RADIO_ESN, RADIO_SN = range(1, 10)
INFO_SUCCESS, INFO_INVALID_TYPE = 0, 2
# ConfigResult
CFG_SUCCESS, CFG_UNKNOWN, CFG_INVALID_ID, CFG_PARSING = 0, 1, 2, 3
# CommissionResult
COM_SUCCESS, COM_ERROR, COM_NO_SYSTEM_ID, COM_INV_AUTH_KEY, COM_NOT_COMM = 0, 1, 2, 6, 7
# LocationReportMask bits this unit can fill
LR_LATLON, LR_CONF, LR_FIRMWARE = 1 << 0, 1 << 5, 1 << 16


class ParseError(Exception):
    pass


# ---- encodings (002 SpriteFormat / SpriteParse) -------------------------------------------
def fmt_uintvar(x):
    out = [x & 0x7F]
    x >>= 7
    while x:
        out.append((x & 0x7F) | 0x80)
        x >>= 7
    return bytes(reversed(out))


def fmt_bitmaskvar(x):
    out = []
    while True:
        b = x & 0x7F
        x >>= 7
        out.append(b | (0x80 if x else 0))
        if not x:
            return bytes(out)


class Reader:
    def __init__(self, data, ix=0, end=None):
        self.data, self.ix = data, ix
        self.end = len(data) if end is None else end

    def left(self):
        return self.end - self.ix

    def take(self, n):
        if self.ix + n > self.end:
            raise ParseError('short message')
        b = self.data[self.ix:self.ix + n]
        self.ix += n
        return b

    def u8(self):
        return self.take(1)[0]

    def u16(self):
        return struct.unpack('>H', self.take(2))[0]

    def u32(self):
        return struct.unpack('>I', self.take(4))[0]

    def uintvar(self):
        x = 0
        while True:
            b = self.u8()
            x = (x << 7) | (b & 0x7F)
            if not b & 0x80:
                return x

    def bitmaskvar(self):
        x, k = 0, 0
        while True:
            b = self.u8()
            x |= (b & 0x7F) << (7 * k)
            k += 1
            if not b & 0x80:
                return x


def read_value(r, etype):
    """Consumes one value of the given EType (009 Config/Type.cs) and returns its bytes."""
    start = r.ix
    if etype in ('UINTVAR_U32', 'UINTVAR_DBLx10'):
        r.uintvar()
    elif etype == 'VARBITMASK_U32':
        r.bitmaskvar()
    elif etype in ('U8_U8', 'BOOL_BOOL'):
        r.take(1)
    elif etype == 'U16_U16':
        r.take(2)
    elif etype in ('U32_U32', 'LAT_DBL', 'LNG_DBL'):
        r.take(4)
    elif etype in ('VALUEMASK_U32', 'OPAQUE8'):
        r.take(8)
    elif etype == 'CIRCLE':
        r.take(8)
        r.uintvar()
    elif etype == 'FORM':
        r.take(6 + 256)
    elif etype == 'POLYGON':
        r.uintvar()
        r.uintvar()
        r.take(2)
        r.uintvar()
        r.take(r.u8())
    else:
        raise ParseError('unknown encoding ' + etype)
    return bytes(r.data[start:r.ix])


# ---- messages -----------------------------------------------------------------------------
def parse_messages(data):
    """Splits raw bytes into (type, flags, transId, payload) tuples (009 SpriteMessage header)."""
    msgs = []
    r = Reader(data)
    while r.left() > 0:
        if r.data[r.ix] != 0xFA:
            raise ParseError('no escape byte')
        if (r.uintvar() >> 3) & 0xF != 1:
            raise ParseError('not protocol 1')
        length = r.uintvar()
        end = r.ix + length
        if end > len(data):
            raise ParseError('length past end')
        tb = r.u8()
        tid = r.uintvar()
        msgs.append((tb & 0x3F, tb & 0xC0, tid, bytes(data[r.ix:end])))
        r.ix = end
    return msgs


def format_message(mtype, tid, payload):
    body = bytes([mtype & 0x3F]) + fmt_uintvar(tid) + payload
    return fmt_uintvar(15624) + fmt_uintvar(len(body)) + body


def load_table(path):
    """Reads PLATFORM=, VERSION= and 'primary secondary ETYPE hexvalue' lines."""
    info, params = {}, {}
    with open(path) as f:
        for line in f:
            line = line.split('#', 1)[0].strip()
            if not line:
                continue
            if '=' in line:
                k, v = line.split('=', 1)
                info[k.strip()] = v.strip()
                continue
            pri, sec, etype, value = line.split()
            params[(int(pri, 16), int(sec, 16))] = [etype, bytes.fromhex(value)]
    return info['PLATFORM'], info['VERSION'], params


class SpriteUnit:
    """The unit's own state and its answers; handle() takes raw bytes and returns replies."""

    def __init__(self, table=DEFAULT_TABLE, features=0x001F, log=None, version=None):
        self.platform, self.version, self.params = load_table(table)
        self.version = version or self.version
        self.saved = {k: v[1] for k, v in self.params.items()}
        self.features = features
        self.commissioned = False
        self.system_id = b''
        self.system_id_pending = b''
        self.auth_key = b''
        self.orientation = (160, -160, 16)  # raw x, y, roll (x16): 10, -10 and 1 degrees
        self.latlon = (0x2AAAAAAA, 0x15555555)
        self.esn = b'4001234567'
        self.iccid = b'89440000000000012345'
        self.flash_id = bytes.fromhex('0011223344556677')
        self.radio_esn = bytes.fromhex('A1B2C3D4E5F60718')
        self.radio_sn = b'837TTA1234'
        self.log = log or (lambda s: None)

    def handle(self, data):
        replies = []
        try:
            msgs = parse_messages(data)
        except ParseError as e:
            self.log('unparsable message %s (%s)' % (data.hex(), e))
            return replies
        for mtype, flags, tid, payload in msgs:
            handler = {IMMEDIATE_REQUEST: self.immediate, INFO_GET: self.info_get,
                       CONFIGURATION_GET: self.config_get, CONFIGURATION_SET: self.config_set,
                       SYSTEM_ID_REQUEST: self.system_id_request,
                       COMMISSION_REQUEST: self.commission}.get(mtype)
            if handler is None:
                self.log('type %d ignored' % mtype)
                continue
            try:
                rtype, rpayload = handler(Reader(payload))
            except ParseError as e:
                self.log('type %d payload refused (%s)' % (mtype, e))
                continue
            self.log('T%d type %d -> type %d (%d bytes)' % (tid, mtype, rtype, len(rpayload)))
            replies.append(format_message(rtype, tid, rpayload))
        return replies

    def location_report(self, form):
        form &= LR_LATLON | LR_CONF | LR_FIRMWARE
        fields = b''
        if form & LR_CONF:
            fields += bytes([3])
        if form & LR_LATLON:
            fields += struct.pack('>II', *self.latlon)
        if form & LR_FIRMWARE:
            v = self.version.encode()
            fields += bytes([len(v)]) + v
        body = fmt_uintvar(0) + fmt_uintvar(0) + fmt_bitmaskvar(form) + fields
        return fmt_uintvar(len(body)) + body

    def immediate(self, r):
        return IMMEDIATE_RESPONSE, self.location_report(r.bitmaskvar())

    def info_get(self, r):
        t = r.u8()
        data = {
            ORIENTATION: b'\x00\x00' + struct.pack('>hhh', *self.orientation),
            FEATURES: struct.pack('>H', self.features),
            SYSTEM_ID: self.system_id,
            AUTH_KEY: self.auth_key,
            SYSTEM_ID_PENDING: self.system_id_pending,
            # ICCID (20), reserved (8), ESN (10)
            ESN: self.iccid + bytes(8) + self.esn,
            FLASH_ID: self.flash_id,
            RADIO_ESN: self.radio_esn,
            RADIO_SN: self.radio_sn,
        }.get(t)
        if data is None:
            return INFO_GET_RESPONSE, bytes([INFO_INVALID_TYPE, t])
        return INFO_GET_RESPONSE, bytes([INFO_SUCCESS, t]) + data

    def config_result(self, result, pid=(0, 0)):
        return bytes([result]) + fmt_uintvar(pid[0]) + fmt_uintvar(pid[1])

    def config_get(self, r):
        out = b''
        while r.left() > 0:
            pid = (r.uintvar(), r.uintvar())
            if pid not in self.params:
                return CONFIGURATION_GET_RESPONSE, self.config_result(CFG_INVALID_ID, pid)
            out += fmt_uintvar(pid[0]) + fmt_uintvar(pid[1]) + self.params[pid][1]
        return CONFIGURATION_GET_RESPONSE, self.config_result(CFG_SUCCESS) + out

    def config_set(self, r):
        control = r.u8()
        staged = {}
        while r.left() > 0:
            pid = (r.uintvar(), r.uintvar())
            if pid not in self.params:
                return CONFIGURATION_SET_RESPONSE, self.config_result(CFG_INVALID_ID, pid)
            try:
                staged[pid] = read_value(r, self.params[pid][0])
            except ParseError:
                return CONFIGURATION_SET_RESPONSE, self.config_result(CFG_PARSING, pid)
        for pid, value in staged.items():
            self.params[pid][1] = value
        if control == 1:
            self.saved = {k: v[1] for k, v in self.params.items()}
            self.log('configuration saved (%d parameters)' % len(self.saved))
        return CONFIGURATION_SET_RESPONSE, self.config_result(CFG_SUCCESS)

    def system_id_request(self, r):
        flags, ts, customer, features = r.u8(), r.u32(), r.u32(), r.u16()
        # A new System ID: customer, features, time and the unit's identity, padded with fresh
        # random bytes to 48.
        sid = struct.pack('>BIIH', flags, ts, customer, features) + self.flash_id + self.radio_sn
        self.system_id_pending = sid + os.urandom(48 - len(sid))
        return SYSTEM_ID_RESPONSE, bytes([COM_SUCCESS]) + struct.pack('>H', 48) + self.system_id_pending

    def commission(self, r):
        flags, ts, keylen = r.u8(), r.u32(), r.u16()
        key = r.take(keylen)
        if not key:
            # A key-less request asks for the commissioned state.
            return COMMISSION_RESPONSE, bytes([COM_SUCCESS if self.commissioned else COM_NOT_COMM])
        if not self.system_id_pending:
            return COMMISSION_RESPONSE, bytes([COM_NO_SYSTEM_ID])
        # No key is ever accepted.
        self.log('authentication key refused')
        return COMMISSION_RESPONSE, bytes([COM_INV_AUTH_KEY])


def unit_args(description):
    p = argparse.ArgumentParser(description=description)
    p.add_argument('--table', default=DEFAULT_TABLE, help='parameter table of the firmware version')
    p.add_argument('--features', type=lambda s: int(s, 0), default=0x001F,
                   help='feature bits the unit reports (default 0x1F, all: demo mode)')
    p.add_argument('--version', help='firmware version to report instead of the table\'s (e.g. 0.2.24 for '
                   'the commissioning path of firmware before 0.2.29)')
    p.add_argument('--quiet', action='store_true')
    return p


def make_log(quiet, tag):
    def log(s):
        if not quiet:
            sys.stderr.write('%s %s: %s\n' % (time.strftime('%H:%M:%S'), tag, s))
            sys.stderr.flush()
    return log


def main():
    p = unit_args('Sprite unit stand-in on UDP')
    p.add_argument('--host', default='127.0.0.1')
    p.add_argument('--port', type=int, default=4004)
    a = p.parse_args()
    log = make_log(a.quiet, 'sprite-udp')
    unit = SpriteUnit(a.table, a.features, log, a.version)
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.bind((a.host, a.port))
    log('Sprite %s %s on udp %s:%d' % (unit.platform, unit.version, a.host, a.port))
    while True:
        data, peer = sock.recvfrom(4096)
        for reply in unit.handle(data):
            sock.sendto(reply, peer)


if __name__ == '__main__':
    main()
