#!/usr/bin/env python3
"""Stand-in for the 50-series mass flow meters on an RS-485 line: two simulated meters,
a Controller at node 1 and a Meter at node 2. Not a real meter; for tries and tests only.

socat joins it to a pty (stubs/with-meter.sh): the bytes MFPort writes come on stdin,
the replies go to stdout.
  request  ':' AA op CMND value LRC CR LF   AA node address in hex; op '?' read, '!' write,
                                            '~' factory write, '%' factory read
  reply    ':' AA HEAD data LRC CR LF       fields of data joined by ','; a '%' read answers
                                            under HEAD "Fctr" with CMND in front of the data
LRC: two's complement of the sum of the bytes after ':' up to the LRC, two upper-case hex
digits, as MFPort.CalcLRC computes it. A frame that doesn't begin with ':' is the Ascii
framing (no address, LRC over the whole frame), answered by node 1 without address.
A frame with a wrong LRC, for a node that isn't here, or with an unknown command or value
gets no reply.
"""
import math
import os
import time

FLOW_TIME_CONSTANT = 0.5    # s, how fast a controller's flow follows its setpoint
DAC_FULL = 4095             # valve drive at full scale


def lrc(data):
    return b"%02X" % (-sum(data) & 0xFF)


def num(value):
    return "%.3f" % value


class Meter:
    def __init__(self, type, serial, date, gases, gas, units, fullscale, setpoint, drift, line_flow):
        self.type = type
        self.serial = serial
        self.date = date
        self.version = "5.14"
        self.gases = gases
        self.gas = gas
        self.units = units
        self.fullscale = fullscale
        self.setf = setpoint        # power-up setpoint
        self.setr = setpoint        # setpoint now, starts at the power-up setpoint
        self.source = "Digital"
        self.span = 1.0
        self.zero = 0.0             # zero offset; the factory zero is 0
        self.drift = drift          # sensor signal at no flow
        self.line_flow = line_flow  # flow through a meter without valve
        self.flow = 0.0
        self.last = time.monotonic()

    def active_setpoint(self):
        if self.type != "Controller" or self.source != "Digital":
            return 0.0              # no valve, or nothing on the analog input
        return min(max(self.setr, 0.0), self.fullscale)

    def sensor(self):
        now = time.monotonic()
        target = self.active_setpoint() if self.type == "Controller" else self.line_flow
        self.flow += (target - self.flow) * (1 - math.exp(-(now - self.last) / FLOW_TIME_CONSTANT))
        self.last = now
        return self.flow + self.drift

    def dac(self):
        if self.type != "Controller":
            return 0
        return round(DAC_FULL * self.active_setpoint() / self.fullscale)

    def read(self, cmnd):
        if cmnd == "Fsdc":
            flow = (self.sensor() - self.zero) * self.span
            return ",".join((num(flow), num(self.active_setpoint()), str(self.dac())))
        values = {
            "Type": lambda: self.type,
            "Unts": lambda: self.units,
            "Gnam": lambda: self.gases[self.gas],
            "Fscl": lambda: "%.1f" % self.fullscale,
            "Inpt": lambda: self.source,
            "Setr": lambda: num(self.setr),
            "Setf": lambda: num(self.setf),
            "Setp": lambda: num(self.active_setpoint()),
            "Span": lambda: str(self.gas) + num(self.span),
            "Vern": lambda: self.version,
            "Srnm": lambda: self.serial,
            "Date": lambda: self.date,
        }
        return values[cmnd]() if cmnd in values else None

    def write(self, cmnd, value):
        if cmnd in ("Setr", "Setf", "Span"):
            try:
                setattr(self, cmnd.lower(), float(value))
            except ValueError:
                return None
            return self.read(cmnd)
        if cmnd == "Inpt" and value in ("Digital", "Analog"):
            self.source = value
            return value
        if cmnd == "Zero":
            self.zero = self.sensor()
            return num(self.zero)
        if cmnd == "Rezr":
            self.zero = 0.0
            return num(self.zero)
        return None

    def factory_write(self, cmnd, value):
        fields = {"IDSN": "serial", "DATE": "date", "TYPE": "type"}
        if cmnd not in fields:
            return None
        setattr(self, fields[cmnd], value)
        return value


def answer(frame, meters):
    """The reply to one frame (bytes up to and with CR LF), or None."""
    if not frame.endswith(b"\r\n"):
        return None
    ascii485 = frame.startswith(b":")
    body = frame[1:-4] if ascii485 else frame[:-4]
    if frame[-4:-2] != lrc(body):
        return None
    if ascii485:
        address, body = body[:2], body[2:]
        try:
            meter = meters.get(int(address, 16))
        except ValueError:
            return None
    else:
        address, meter = b"", meters[1]
    if meter is None or len(body) < 5:
        return None
    op, cmnd, value = chr(body[0]), body[1:5].decode("latin-1"), body[5:].decode("latin-1")
    if op == "?":
        header, data = cmnd, meter.read(cmnd)
    elif op == "!":
        header, data = cmnd, meter.write(cmnd, value)
    elif op == "~":
        header, data = cmnd, meter.factory_write(cmnd, value)
    elif op == "%":
        data = meter.read(cmnd)
        header, data = "Fctr", None if data is None else cmnd + data
    else:
        return None
    if data is None:
        return None
    reply = address + (header + data).encode("latin-1")
    return (b":" if ascii485 else b"") + reply + lrc(reply) + b"\r\n"


def main():
    meters = {
        1: Meter("Controller", "C50-10421", "2026-03-14", ["Air", "N2", "Ar", "He"], 1,
                 "SCCM", 100.0, 25.0, 0.05, 0.0),
        2: Meter("Meter", "M50-20733", "2025-11-02", ["Air", "CO2", "O2"], 0,
                 "SLPM", 10.0, 0.0, 0.002, 4.2),
    }
    pending = b""
    while True:
        data = os.read(0, 256)
        if not data:
            break
        pending += data
        while b"\n" in pending:
            frame, pending = pending.split(b"\n", 1)
            reply = answer(frame + b"\n", meters)
            if reply:
                os.write(1, reply)


if __name__ == "__main__":
    main()
