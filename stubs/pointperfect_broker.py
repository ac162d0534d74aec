#!/usr/bin/env python3
"""Stand-in for the u-blox PointPerfect service: an MQTT 3.1.1 broker over TLS on 127.0.0.1, for
PointPerfectViewer (003 PointPerfectClient).

TLS asks for a client certificate and accepts only one signed by --ca; the MQTT client ID must be the
certificate's common name (else CONNACK 5, not authorized). It handles CONNECT/CONNACK,
SUBSCRIBE/SUBACK (QoS 0 granted, 0x80 for a topic it does not serve), PUBLISH to subscribers (what a
client publishes is relayed; on a key topic it becomes the keys given at subscription), PINGREQ/PINGRESP
and DISCONNECT, and drops a client
silent for 1.5 keep-alive periods. Its own data:
- the SPARTN keys of each source (ip, Lb): a current key valid from the start of this GPS week and
  the next one from the next week, random at start; a subscription to /pp/ubx/0236/<source> gets
  them at once (as a retained message) as a UBX RXM-SPARTNKEY frame;
- SPARTN corrections: each second every subscriber of /pp/<source>/<region> (region us, eu, au, kr)
  gets an orbit/clock (OCB) message framed as SPARTN v2 (preamble 0x73, type, length, CRC-24 over
  the frame) stamped with the GPS time; its body holds the time and a sequence number, it is not a
  real correction model.

Usage: python3 pointperfect_broker.py --cert server.crt --key server.key --ca ca.crt [--port 8883]
"""
import argparse
import os
import socket
import ssl
import struct
import threading
import time

from ublox_f9p import crc24q, gps_seconds, spartn_key_payload
from ublox_m8 import frame

SOURCES, REGIONS = ('ip', 'Lb'), ('us', 'eu', 'au', 'kr')
WEEK = 604800


def key_frame(keys):
    """UBX RXM-SPARTNKEY (02 36) with (valid-from week, time of week, key) entries."""
    return frame(0x02, 0x36, spartn_key_payload(keys))


def spartn_ocb(sequence):
    """A SPARTN message of type 0 (OCB), subtype 0 (GPS), 32-bit time tag, CRC-24."""
    tag = int(gps_seconds()) & 0xFFFFFFFF
    body = struct.pack('>IH', tag, sequence & 0xFFFF) + bytes(16)
    start = 0 << 13 | len(body) << 3 | 0 << 2 | 2  # type 7, length 10, EAF 1, CRC type 2
    check = 0
    for bit in range(19, -1, -1):  # frame CRC-4 (x^4 + x + 1) over those 20 bits
        check = (check << 1) | (start >> bit & 1)
        if check & 0x10:
            check ^= 0x13
    for _ in range(4):
        check <<= 1
        if check & 0x10:
            check ^= 0x13
    header = (0 << 44 | 1 << 43 | tag << 11 | 1 << 4 | 0).to_bytes(6, 'big')  # subtype, tag type, tag, ids
    message = struct.pack('>I', 0x73 << 24 | start << 4 | check) + header + body
    return message + crc24q(message[1:]).to_bytes(3, 'big')


class Broker:
    def __init__(self, args):
        self.args = args
        week = int(gps_seconds() // WEEK)
        self.keys = {s: key_frame([(week, 0, os.urandom(16)), (week + 1, 0, os.urandom(16))]) for s in SOURCES}
        self.lock = threading.Lock()
        self.subscribers = {}  # topic -> set of sessions

    def run(self):
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(self.args.cert, self.args.key)
        context.load_verify_locations(self.args.ca)
        context.verify_mode = ssl.CERT_REQUIRED
        server = socket.socket()
        server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        server.bind(('127.0.0.1', self.args.port))
        server.listen()
        print('PointPerfect broker stand-in on 127.0.0.1:%d' % self.args.port, flush=True)
        threading.Thread(target=self.corrections, daemon=True).start()
        while True:
            conn, peer = server.accept()
            threading.Thread(target=self.serve, args=(context, conn, '%s:%d' % peer), daemon=True).start()

    def corrections(self):
        sequence = 0
        while True:
            time.sleep(1)
            sequence += 1
            message = spartn_ocb(sequence)
            with self.lock:
                targets = [(t, s) for t, sessions in self.subscribers.items() if not t.startswith('/pp/ubx/')
                           for s in sessions]
            for topic, session in targets:
                session.publish(topic, message)

    def relay(self, topic, payload):
        with self.lock:
            if topic.startswith('/pp/ubx/0236/') and topic.split('/')[-1] in SOURCES:
                self.keys[topic.split('/')[-1]] = payload
            targets = list(self.subscribers.get(topic, ()))
        for session in targets:
            session.publish(topic, payload)

    def serve(self, context, conn, peer):
        try:
            tls = context.wrap_socket(conn, server_side=True)
        except (ssl.SSLError, OSError) as e:
            print('%s: TLS refused: %s' % (peer, e), flush=True)
            conn.close()
            return
        session = Session(self, tls, peer)
        try:
            session.run()
        except (OSError, ValueError) as e:
            print('%s: %s' % (peer, e), flush=True)
        finally:
            with self.lock:
                for sessions in self.subscribers.values():
                    sessions.discard(session)
            tls.close()


class Session:
    def __init__(self, broker, tls, peer):
        self.broker, self.tls, self.peer = broker, tls, peer
        self.send_lock = threading.Lock()
        self.name = dict(x[0] for x in tls.getpeercert()['subject'])['commonName']

    def read(self, count):
        data = b''
        while len(data) < count:
            chunk = self.tls.recv(count - len(data))
            if not chunk:
                raise ValueError('client closed the connection')
            data += chunk
        return data

    def packet(self):
        header, length, shift = self.read(1)[0], 0, 0
        while True:
            b = self.read(1)[0]
            length |= (b & 0x7F) << shift
            shift += 7
            if not b & 0x80:
                break
        return header, self.read(length)

    def send(self, header, body):
        length, encoded = len(body), b''
        while True:
            b, length = length % 128, length // 128
            encoded += bytes([b | 0x80 if length else b])
            if not length:
                break
        with self.send_lock:
            self.tls.sendall(bytes([header]) + encoded + body)

    def publish(self, topic, payload):
        name = topic.encode()
        try:
            self.send(0x30, struct.pack('>H', len(name)) + name + payload)
        except OSError:
            pass

    def run(self):
        header, body = self.packet()
        if header >> 4 != 1 or body[2:6] != b'MQTT' or body[6] != 4:
            self.send(0x20, b'\x00\x01')  # unacceptable protocol version
            return
        keep_alive = struct.unpack_from('>H', body, 8)[0]
        length = struct.unpack_from('>H', body, 10)[0]
        client_id = body[12:12 + length].decode()
        if client_id != self.name:
            print('%s: client ID %s is not the certificate\'s %s' % (self.peer, client_id, self.name), flush=True)
            self.send(0x20, b'\x00\x05')
            return
        self.send(0x20, b'\x00\x00')
        print('%s: %s connected' % (self.peer, client_id), flush=True)
        if keep_alive:
            self.tls.settimeout(keep_alive * 1.5)
        while True:
            header, body = self.packet()
            kind = header >> 4
            if kind == 8:  # SUBSCRIBE
                self.subscribe(body)
            elif kind == 3:  # PUBLISH
                length = struct.unpack_from('>H', body, 0)[0]
                topic, payload = body[2:2 + length].decode(), body[2 + length:]
                if header >> 1 & 3:  # QoS 1: a packet ID, acknowledged (QoS 2 is not served)
                    self.send(0x40, payload[:2])
                    payload = payload[2:]
                print('%s: published %d bytes to %s' % (self.peer, len(payload), topic), flush=True)
                self.broker.relay(topic, payload)
            elif kind == 12:  # PINGREQ
                self.send(0xD0, b'')
            elif kind == 14:  # DISCONNECT
                return

    def subscribe(self, body):
        packet_id, ix, topics = body[:2], 2, []
        while ix < len(body):
            length = struct.unpack_from('>H', body, ix)[0]
            topics.append(body[ix + 2:ix + 2 + length].decode())
            ix += 3 + length
        known = ['/pp/ubx/0236/' + s for s in SOURCES] + ['/pp/%s/%s' % (s, r) for s in SOURCES for r in REGIONS]
        granted = [0 if topic in known else 0x80 for topic in topics]
        self.send(0x90, packet_id + bytes(granted))
        for topic, code in zip(topics, granted):
            print('%s: subscribed to %s%s' % (self.peer, topic, ' (refused)' if code else ''), flush=True)
            if code == 0:
                with self.broker.lock:
                    self.broker.subscribers.setdefault(topic, set()).add(self)
            if code == 0 and topic.startswith('/pp/ubx/0236/'):
                self.publish(topic, self.broker.keys[topic.split('/')[-1]])


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument('--port', type=int, default=8883)
    parser.add_argument('--cert', required=True, help='server certificate (PEM), signed by --ca')
    parser.add_argument('--key', required=True, help='server private key (PEM)')
    parser.add_argument('--ca', required=True, help='CA that signs the client certificates (PEM)')
    Broker(parser.parse_args()).run()


if __name__ == '__main__':
    main()
