#!/usr/bin/env python3
"""Stand-in for a MOTOTRBO radio's XNL/XCMP port (TCP 8002), for SpriteConfigurator's Read Channel
and commissioning dialogs and for the 008 XcmpStack test.

It plays the radio's side as XNL master: it sends the master status broadcast on each connection
(and on a master query), answers the auth key request with a temporary address and a random seed,
accepts the connection request as given (the code base holds no XNL key, so nothing is checked),
acknowledges every data message and answers the XCMP requests in it from its own state:
  CHZNSELREQ (0x040D) query  -> zone and channel
  RSTATUS    (0x000E)        -> ESN, serial number, model number
Each XNL message on the stream is preceded by its length (2 bytes, big-endian).

  python3 stubs/mototrbo_radio.py [--port 8002] [--zone 2] [--channel 7] [--esn 0102030405060708]
"""
import argparse, os, socket, struct, threading

MASTER_STATUS, MASTER_QUERY, AUTH_REQ, AUTH_REP, CONN_REQ, CONN_REP = 0x02, 0x03, 0x04, 0x05, 0x06, 0x07
DATA_MSG, DATA_ACK = 0x0B, 0x0C
MASTER_ADDRESS = 0x0001


class Radio:
    def __init__(self, args):
        self.zone, self.channel = args.zone, args.channel
        self.status = {0x09: bytes.fromhex(args.esn), 0x08: args.serial.encode(), 0x07: args.model.encode()}
        self.lock = threading.Lock()
        self.next_address = 0x0010

    def xcmp(self, req):
        """Returns the XCMP reply to one request."""
        opcode = struct.unpack('>H', req[:2])[0]
        reply = struct.pack('>H', opcode | 0x8000)
        if opcode == 0x040D:    # CHZNSELREQ: function, zone, channel
            function = req[2]
            if function == 0x80:
                return reply + bytes([0x00, function]) + struct.pack('>HH', self.zone, self.channel)
            return reply + bytes([0x04, function]) + bytes(4)
        if opcode == 0x000E:    # RSTATUS: condition
            condition = req[2]
            if condition in self.status:
                return reply + bytes([0x00, condition]) + self.status[condition]
            return reply + bytes([0x04, condition])
        return reply + bytes([0x01])


def xnl(opcode, protocol, rollover, dest, src, trans_id, payload=b''):
    msg = struct.pack('>HBBHHHH', opcode, protocol, rollover, dest, src, trans_id, len(payload)) + payload
    return struct.pack('>H', len(msg)) + msg


def serve(radio, conn):
    master_status = xnl(MASTER_STATUS, 0, 0, 0, MASTER_ADDRESS, 0, struct.pack('>HHHB', 0, 2, 1, 0))
    rollover = 0
    buf = b''
    with conn:
        conn.sendall(master_status)
        while True:
            data = conn.recv(4096)
            if not data:
                return
            buf += data
            while len(buf) >= 2 and len(buf) >= 2 + struct.unpack('>H', buf[:2])[0]:
                length = struct.unpack('>H', buf[:2])[0]
                msg, buf = buf[2:2 + length], buf[2 + length:]
                opcode, protocol, counter, dest, src, trans_id, plen = struct.unpack('>HBBHHHH', msg[:12])
                payload = msg[12:12 + plen]
                if opcode == MASTER_QUERY:
                    conn.sendall(master_status)
                elif opcode == AUTH_REQ:
                    conn.sendall(xnl(AUTH_REP, 0, 0, src, MASTER_ADDRESS, trans_id,
                                     struct.pack('>H', 0xFFF0) + os.urandom(8)))
                elif opcode == CONN_REQ:
                    with radio.lock:
                        address, radio.next_address = radio.next_address, radio.next_address + 1
                    # result OK, transaction id base, XNL address, logical address, 8 bytes
                    conn.sendall(xnl(CONN_REP, 0, 0, src, MASTER_ADDRESS, trans_id,
                                     struct.pack('>BBHH', 0x01, address & 0xFF, address, address) + os.urandom(8)))
                elif opcode == DATA_MSG:
                    conn.sendall(xnl(DATA_ACK, protocol, counter, src, MASTER_ADDRESS, trans_id))
                    rollover = (rollover + 1) & 0x07
                    conn.sendall(xnl(DATA_MSG, 1, rollover, src, MASTER_ADDRESS, trans_id, radio.xcmp(payload)))


def main():
    p = argparse.ArgumentParser(description='Stand-in MOTOTRBO radio (XNL master, XCMP replies)')
    p.add_argument('--host', default='127.0.0.1')
    p.add_argument('--port', type=int, default=8002)
    p.add_argument('--zone', type=int, default=1)
    p.add_argument('--channel', type=int, default=1)
    p.add_argument('--esn', default='0011223344556677', help='ESN as hex')
    p.add_argument('--serial', default='000TST0001')
    p.add_argument('--model', default='STANDIN')
    args = p.parse_args()
    radio = Radio(args)
    server = socket.socket()
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind((args.host, args.port))
    server.listen()
    print('radio listening on %s:%d' % (args.host, server.getsockname()[1]), flush=True)
    while True:
        conn, _ = server.accept()
        threading.Thread(target=serve, args=(radio, conn), daemon=True).start()


if __name__ == '__main__':
    main()
