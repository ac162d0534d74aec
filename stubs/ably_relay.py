#!/usr/bin/env python3
"""Stand-in for the Ably realtime service: a channel relay on 127.0.0.1 for stubs/IO.Ably.

Protocol: one JSON object per line. A client says {"op":"hello","key":..,"echo":bool} (any key is
accepted) and gets {"op":"connected","id":..}; {"op":"attach","channel":c} joins a channel and is
answered {"op":"attached","channel":c}; {"op":"publish","channel":c,"name":n,"data":text} is sent
as {"op":"message",...} to every client attached to c (to the publisher too only if it asked for
echo). Usage: python3 stubs/ably_relay.py [port]  (default 17017)
"""
import json
import socketserver
import sys
import threading
import uuid

lock = threading.Lock()
channels = {}  # channel name -> set of handlers


class Handler(socketserver.StreamRequestHandler):
    def send(self, obj):
        try:
            self.wfile.write((json.dumps(obj) + "\n").encode())
            self.wfile.flush()
        except OSError:
            pass

    def handle(self):
        self.id = uuid.uuid4().hex[:12]
        self.echo = True
        joined = set()
        try:
            for line in self.rfile:
                msg = json.loads(line)
                op = msg.get("op")
                if op == "hello":
                    self.echo = bool(msg.get("echo", True))
                    self.send({"op": "connected", "id": self.id})
                elif op == "attach":
                    with lock:
                        channels.setdefault(msg["channel"], set()).add(self)
                    joined.add(msg["channel"])
                    self.send({"op": "attached", "channel": msg["channel"]})
                elif op == "publish":
                    out = {"op": "message", "channel": msg["channel"], "name": msg.get("name"),
                           "data": msg.get("data")}
                    with lock:
                        targets = list(channels.get(msg["channel"], ()))
                    for h in targets:
                        if h is not self or self.echo:
                            h.send(out)
                    print(f"{self.id} -> {msg['channel']}: {msg.get('name')} ({len(targets)} attached)", flush=True)
        finally:
            with lock:
                for c in joined:
                    channels.get(c, set()).discard(self)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 17017
    with Server(("127.0.0.1", port), Handler) as server:
        print(f"Ably relay on 127.0.0.1:{port}", flush=True)
        server.serve_forever()
