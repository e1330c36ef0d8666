#!/usr/bin/env python3
"""Stand-in for the Vellara device, which is hardware that can't be had here.

It opens a pseudo-terminal in raw mode, links it as /dev/ttyUSB0 (or the path given by --link)
and answers JalvaVan's framed commands on it: 0x02, kind, ASCII payload, two uppercase hex
checksum characters (low byte of the sum of every byte before them), 0x03.
  S, P, A, C   empty payload: answer the stored value; 8 hex digits: store it and answer it
  T            8 hex digits: set the clock; answer the clock's time
  L            answer use count and log count (8 decimal digits each) and each log time
               (8 hex digits); L "00000000" first clears the log
  Q            set the use count to 0 and answer
Each line on standard input records one use: the use count goes up by one and a log entry is
kept at the clock's time, or at the time the line gives as "YYYY-MM-DD HH:MM:SS". Times are
seconds since 1970-01-01 00:00:00 of the local clock, as the program counts them. It goes on
serving after standard input ends, and removes its link when it ends.
"""
import argparse
import datetime
import os
import select
import signal
import sys
import tty

EPOCH = datetime.datetime(1970, 1, 1)
STX, ETX = 0x02, 0x03


def local_seconds(moment):
    return int((moment - EPOCH).total_seconds())


def checksum(data):
    return b"%02X" % (sum(data) & 0xFF)


class Device:
    def __init__(self):
        self.values = {"S": 0, "P": 0, "A": 0, "C": 0}
        self.clock_offset = 0
        self.use_count = 0
        self.logs = []

    def now(self):
        return local_seconds(datetime.datetime.now()) + self.clock_offset

    def record_use(self, line):
        line = line.strip()
        when = local_seconds(datetime.datetime.strptime(line, "%Y-%m-%d %H:%M:%S")) if line else self.now()
        self.use_count += 1
        self.logs.append(when)

    def answer(self, kind, payload):
        if kind in self.values:
            if payload:
                self.values[kind] = int(payload, 16)
            return "%08x" % self.values[kind]
        if kind == "T":
            if payload:
                self.clock_offset = int(payload, 16) - local_seconds(datetime.datetime.now())
            return "%08x" % self.now()
        if kind == "L":
            if payload == "00000000":
                self.logs = []
            return "%08d%08d" % (self.use_count, len(self.logs)) + "".join("%08x" % t for t in self.logs)
        if kind == "Q":
            self.use_count = 0
            return ""
        return None

    def handle(self, frame):
        """frame runs from STX to ETX; returns the answer's bytes, or None for a bad frame."""
        if len(frame) < 5 or checksum(frame[:-3]) != frame[-3:-1].upper():
            return None
        payload = self.answer(chr(frame[1]), frame[2:-3].decode("ascii"))
        if payload is None:
            return None
        body = bytes([STX]) + frame[1:2] + payload.encode("ascii")
        return body + checksum(body) + bytes([ETX])


def main():
    parser = argparse.ArgumentParser(description="Vellara device stand-in on a pseudo-terminal")
    parser.add_argument("--link", default="/dev/ttyUSB0", help="path to link the pty as")
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    tty.setraw(master)
    if os.path.islink(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("vellara device on", args.link, flush=True)

    device = Device()
    inputs = [master, 0]
    buffer = lines = b""
    try:
        while True:
            ready, _, _ = select.select(inputs, [], [])
            if 0 in ready:
                data = os.read(0, 4096)
                lines += data if data else b"\n"
                while b"\n" in lines:
                    line, lines = lines.split(b"\n", 1)
                    if data or line:
                        device.record_use(line.decode())
                if not data:
                    inputs.remove(0)
            if master in ready:
                buffer += os.read(master, 4096)
                while STX in buffer and ETX in buffer[buffer.index(STX):]:
                    start = buffer.index(STX)
                    end = buffer.index(ETX, start)
                    reply = device.handle(buffer[start:end + 1])
                    buffer = buffer[end + 1:]
                    if reply:
                        os.write(master, reply)
    finally:
        if os.path.islink(args.link):
            os.remove(args.link)


if __name__ == "__main__":
    main()
