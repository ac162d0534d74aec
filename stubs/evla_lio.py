#!/usr/bin/env python3
"""Stand-in for an EVLA LIO unit (GNSS/IMU with the P1 protocol, antenna model TW5387) on a serial port,
for PointPerfectViewer.

Uses the pty link of the M8 stand-in (ublox_m8.py: FOLDER/COM<n>, answers only at its baud rate).
From its own clock it sends each second NMEA GGA and RMC with the current UTC time and its position,
and $P1CALSTATUS with the progress of its IMU calibration: phase 0 (not started) until it has a fix,
then gyro (0/1), accelerometer and mounting-angle percentages, and phase 255 when all are done. Every
sentence carries its *hh checksum. P1 binary frames it receives (sync ".1", 24-byte header) are answered with
nothing but are printed; anything else it receives is printed as hex.

Usage: python3 evla_lio.py PORT_NUMBER [FOLDER] [--baud 230400] [--lat 59.91] [--lon 10.75]
       [--calibration-seconds 40]
"""
import argparse
import os
import select
import time
from datetime import datetime, timezone

from ublox_m8 import Receiver
from ublox_f9p import degrees_minutes, nmea, serve


class EvlaLio(Receiver):
    def __init__(self, args):
        super().__init__(args.port, args.folder)  # pty and COMn link
        self.args = args
        self.boot = time.monotonic()

    @property
    def baud(self):
        return self.args.baud

    def quality(self):
        return 1 if time.monotonic() - self.boot >= 2 else 0

    def calibration(self):
        """phase, gyro done (0/1), accelerometer %, mounting angle %."""
        t = time.monotonic() - self.boot - 2
        span = self.args.calibration_seconds
        if t < 0:
            return 0, 0, 0, 0
        if t >= span:
            return 255, 1, 100, 100
        accel = min(100, int(200 * t / span))
        angle = max(0, int(200 * t / span) - 100)
        return 1 + int(3 * t / span), 1 if t >= span / 4 else 0, accel, angle

    def sentences(self):
        now = datetime.now(timezone.utc)
        q = self.quality()
        lat, lon = self.args.lat, self.args.lon
        position = '%s,%s,%s,%s' % (degrees_minutes(lat, 2), 'N' if lat >= 0 else 'S', degrees_minutes(lon, 3),
                                    'E' if lon >= 0 else 'W')
        stamp = now.strftime('%H%M%S.%f')[:9]
        phase, gyro, accel, angle = self.calibration()
        return (nmea('GPGGA,%s,%s,%d,%02d,0.9,%.1f,M,40.0,M,,' % (stamp, position, q, 10 if q else 0, 40.0))
                + nmea('GPRMC,%s,%s,%s,0.00,0.00,%s,,,%s' % (stamp, 'A' if q else 'V', position,
                                                            now.strftime('%d%m%y'), 'A' if q else 'N'))
                + nmea('P1CALSTATUS,%d,%d,%d,%d,%d' % (phase, 0, gyro, accel, angle)))

    def run(self):
        print('EVLA LIO stand-in on %s -> %s at %d baud' % (self.link, os.ttyname(self.slave), self.baud), flush=True)
        next_epoch = time.monotonic()
        while True:
            ready, _, _ = select.select([self.master], [], [], max(0.0, next_epoch - time.monotonic()))
            if ready:
                data = os.read(self.master, 4096)
                if self.in_step():
                    self.rx += data
                    self.parse()
            if time.monotonic() >= next_epoch:
                next_epoch += 1.0
                if self.in_step():
                    os.write(self.master, self.sentences())

    def parse(self):
        while self.rx:
            start = self.rx.find(b'.1')
            if start < 0:
                print('<- %s' % self.rx.hex(), flush=True)
                self.rx.clear()
                return
            if start:
                print('<- %s' % self.rx[:start].hex(), flush=True)
                del self.rx[:start]
            if len(self.rx) < 24:
                return
            length = 24 + int.from_bytes(self.rx[16:20], 'little')  # 24-byte header, then the payload
            if len(self.rx) < length:
                return
            print('<- P1 message %s' % bytes(self.rx[:length]).hex(), flush=True)
            del self.rx[:length]


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument('port', type=int)
    parser.add_argument('folder', nargs='?', default=os.getcwd())
    parser.add_argument('--baud', type=int, default=230400)
    parser.add_argument('--lat', type=float, default=59.9139)
    parser.add_argument('--lon', type=float, default=10.7522)
    parser.add_argument('--calibration-seconds', type=float, default=40)
    serve(EvlaLio(parser.parse_args()))


if __name__ == '__main__':
    main()
