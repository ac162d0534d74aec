#!/usr/bin/env python3
"""Stand-in NTRIP caster (NTRIP v1) on 127.0.0.1, for PointPerfectViewer's NTRIP corrections.

It serves one mount point fed by its own reference station: each second every client on the mount
gets RTCM3 frames built from the station's position (1005 with its ECEF coordinates, then the MSM4
headers of 1074/1084/1094/1124, as ublox_f9p.py builds them). A request is answered as a caster does:
`GET /` or an unknown mount gets the source table (SOURCETABLE 200 OK ... ENDSOURCETABLE), wrong Basic
credentials get `HTTP/1.0 401 Unauthorized`, the mount gets `ICY 200 OK` and then the stream. With
--file the stream is that file's bytes instead (recorded RTCM3), 1024 a second, starting over at its end.
Request lines may end in LF or CRLF. GGA sentences the clients send are printed.

Usage: python3 ntrip_caster.py [--port 2101] [--mount MSM5] [--user USER --password PASS]
       [--lat 59.91] [--lon 10.75] [--height 80] [--file RTCM3FILE]
"""
import argparse
import base64
import socket
import threading
import time

from ublox_f9p import ecef, gps_seconds, rtcm_frame, rtcm_payload


def station_frames(position, station=7):
    """RTCM3 frames of one epoch of the reference station."""
    tow_ms = int(gps_seconds() * 1000) % 604800000  # GPS time of week
    return b''.join(rtcm_frame(rtcm_payload(n, station, position, tow_ms)) for n in (1005, 1074, 1084, 1094, 1124))


class Caster:
    def __init__(self, args):
        self.args = args
        self.position = ecef(args.lat, args.lon, args.height)
        self.recorded = open(args.file, 'rb').read() if args.file else b''

    def source_table(self):
        a = self.args
        body = ('STR;%s;%s;RTCM 3.3;1005(1),1074(1),1084(1),1094(1),1124(1);2;GPS+GLO+GAL+BDS;SNIP;NOR;%.2f;%.2f;'
                '1;0;stand-in;none;B;N;0;\r\nCAS;127.0.0.1;%d;stand-in;none;0;NOR;%.2f;%.2f;0.0.0.0;0;\r\n'
                'ENDSOURCETABLE\r\n') % (a.mount, a.mount, a.lat, a.lon, a.port, a.lat, a.lon)
        return ('SOURCETABLE 200 OK\r\nServer: NTRIP stand-in\r\nContent-Type: text/plain\r\n'
                'Content-Length: %d\r\n\r\n%s' % (len(body), body)).encode()

    def serve(self, conn, peer):
        with conn:
            request = b''
            while b'\n\n' not in request.replace(b'\r\n', b'\n'):
                data = conn.recv(4096)
                if not data:
                    return
                request += data
            lines = request.decode(errors='replace').replace('\r\n', '\n').split('\n')
            print('%s: %s' % (peer, lines[0]), flush=True)
            parts = lines[0].split()
            mount = parts[1].lstrip('/') if len(parts) > 1 else ''
            if mount != self.args.mount:
                conn.sendall(self.source_table())
                return
            if self.args.user is not None:
                expected = base64.b64encode(('%s:%s' % (self.args.user, self.args.password)).encode()).decode()
                if 'Authorization: Basic ' + expected not in lines:
                    conn.sendall(b'HTTP/1.0 401 Unauthorized\r\n\r\n')
                    return
            conn.sendall(b'ICY 200 OK\r\n\r\n')
            conn.settimeout(0)
            offset = 0
            while True:
                try:
                    data = conn.recv(4096)
                    if not data:
                        return
                    for sentence in data.decode(errors='replace').split():
                        print('%s: %s' % (peer, sentence), flush=True)
                except BlockingIOError:
                    pass
                if self.recorded:
                    chunk = self.recorded[offset:offset + 1024]
                    offset = (offset + 1024) % len(self.recorded)
                else:
                    chunk = station_frames(self.position)
                try:
                    conn.sendall(chunk)
                except OSError:
                    return
                time.sleep(1)

    def run(self):
        server = socket.socket()
        server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        server.bind(('127.0.0.1', self.args.port))
        server.listen()
        print('NTRIP caster stand-in on 127.0.0.1:%d, mount %s' % (self.args.port, self.args.mount), flush=True)
        while True:
            conn, peer = server.accept()
            threading.Thread(target=self.serve, args=(conn, '%s:%d' % peer), daemon=True).start()


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument('--port', type=int, default=2101)
    parser.add_argument('--mount', default='MSM5')
    parser.add_argument('--user')
    parser.add_argument('--password', default='')
    parser.add_argument('--lat', type=float, default=59.9139)
    parser.add_argument('--lon', type=float, default=10.7522)
    parser.add_argument('--height', type=float, default=80.0)
    parser.add_argument('--file', help='RTCM3 bytes to stream instead of the station\'s')
    try:
        Caster(parser.parse_args()).run()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
