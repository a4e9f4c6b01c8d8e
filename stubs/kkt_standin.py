#!/usr/bin/env python3
"""Stand-in for the cash register (KKT) with its fiscal storage (FN), for testing
without the real device. It serves the program's serial protocol on a pseudo-terminal
and keeps a small state (registration, sessions, archive of fiscal documents, settings).

Usage: python3 stubs/kkt_standin.py PATH [--firmware FILE]
PATH becomes a symlink to the pty; "ready PATH" is printed once it listens.
Printed text goes to stdout as "PRINT: ..." lines.
"""
import argparse
import binascii
import calendar
import collections
import datetime
import os
import select
import signal
import struct
import sys
import time
import traceback
import tty

SERIAL, FIRMWARE, CONFIG, MODEL = "000000000001", "1.0.0", "1.0", "TERMINAL-FA"
FN_SERIAL, FN_VERSION, FN_VALID = "9999078900001234", "fn-1.0", datetime.date(2030, 12, 31)
START = b"\xB6\x29"
MAX_DATA = 1023      # status byte + data must fit the client's 1024-byte length
WIDTH = 42           # paper width in characters, for alignment only

# Error codes
E_ORDER, E_NOFD, E_CRC, E_CMD, E_PARAM, E_BLOCK = 0x02, 0x08, 37, 38, 39, 96
# Archive document types
REG, REREG, OPEN, CLOSE, RECEIPT, CORR, CALC, FNCLOSE = 1, 11, 2, 5, 3, 31, 21, 6
# Open document codes (storage status)
D_REG, D_REREG_FN, D_REREG, D_OPEN, D_CLOSE = 0x01, 0x12, 0x13, 0x02, 0x08
D_RECEIPT, D_CORR, D_CALC, D_FNCLOSE = 0x04, 0x14, 0x17, 0x10
REG_DOCS = (D_REG, D_REREG_FN, D_REREG)
REG_TAGS = (1048, 1009, 1187, 1021, 1017, 1046, 1036, 1117, 1057, 9999)
STLV_TAGS = (1059, 1174)           # values that hold nested TLVs
TEXT_TAGS = {1005, 1008, 1009, 1016, 1017, 1018, 1021, 1026, 1030, 1036, 1037, 1044, 1046,
             1048, 1073, 1074, 1075, 1117, 1171, 1177, 1179, 1187, 1203}

# Settings groups: GET command -> (SET command, default TLVs in answer order)
SETTINGS = {
    0x52: (0x53, [(30001, b"\0"), (30002, b"127.0.0.1"), (30003, b"255.0.0.0"),
                  (30004, b"127.0.0.1")]),
    0x54: (0x55, [(30005, b"127.0.0.1"), (30006, struct.pack("<H", 8512)),
                  (30009, struct.pack("<H", 300))]),
    0x56: (0x57, [(30019, b"\0"), (30015, b"\0"), (30018, b"\0"), (30020, b"\0"),
                  (30017, "Спасибо за покупку".encode("cp866"))]),
    0x58: (0x59, []),
    0x5A: (0x5B, []),
}


class Fail(Exception):
    """Ends a command with an error answer carrying this code."""
    def __init__(self, code):
        super().__init__(code)
        self.code = code


def need(cond, code=E_ORDER):
    if not cond:
        raise Fail(code)


def size(data, *allowed):
    need(len(data) in allowed, E_PARAM)


def u16(v): return struct.pack("<H", v & 0xFFFF)
def u32(v): return struct.pack("<I", v & 0xFFFFFFFF)
def num(b): return int.from_bytes(b, "little")
def tlv(tag, val): return struct.pack("<HH", tag, len(val)) + val
def ascii(s, n): return s.encode("cp866")[:n].ljust(n, b"\0")
def text(b): return bytes(b).rstrip(b"\0").decode("cp866", "replace")
def dt5(t): return bytes([t.year - 2000, t.month, t.day, t.hour, t.minute])
def date3(d): return bytes([d.year - 2000, d.month, d.day])
def unixtime(t): return u32(calendar.timegm(t.timetuple()))  # wall time taken as UTC


def tlvs(data, nested=False):
    """Split data into [(tag, value)]; a broken TLV is a parameter error."""
    out, i = [], 0
    while i < len(data):
        need(i + 4 <= len(data), E_PARAM)
        tag, n = struct.unpack_from("<HH", data, i)
        need(i + 4 + n <= len(data), E_PARAM)
        val = bytes(data[i + 4:i + 4 + n])
        if nested and tag in STLV_TAGS:
            tlvs(val)
        out.append((tag, val))
        i += 4 + n
    return out


def ip4(b):
    try:
        p = bytes(int(x) for x in text(b).strip().split("."))
        return p if len(p) == 4 else bytes(4)
    except ValueError:
        return bytes(4)


def frame(status, data=b""):
    body = struct.pack(">H", 1 + len(data)) + bytes([status]) + data
    return START + body + u16(binascii.crc_hqx(body, 0xFFFF))


class FD:
    """A fiscal document in the archive."""
    def __init__(self, number, kind, when, sign, body, tail=b""):
        self.number, self.kind, self.when, self.sign = number, kind, when, sign
        self.body, self.tail = body, tail   # TLVs; type-specific part of FIND answer


class KKT:
    def __init__(self, firmware=None):
        self.firmware = firmware
        self.offset = datetime.timedelta()
        self.errors = collections.deque(maxlen=8)
        self.money = [0, 0]                 # cash, electronic (kopecks)
        self.lines = []                     # print buffer of (text, align)
        self.settings = {g: dict(d) for g, (_, d) in SETTINGS.items()}
        self.reset_fn()
        self.handlers = {
            0x01: self.get_status, 0x02: lambda d: SERIAL.encode(),
            0x03: lambda d: FIRMWARE.encode(), 0x04: lambda d: MODEL.encode(),
            0x05: lambda d: FN_SERIAL.encode(), 0x06: lambda d: FN_VERSION.encode(),
            0x07: lambda d: date3(FN_VALID) + bytes([self.rereg_left, self.rereg_done]),
            0x08: self.storage_status, 0x09: lambda d: bytes(self.errors),
            0x0A: self.reg_params, 0x0B: lambda d: self.reg_body(), 0x0C: self.ip_params,
            0x0D: lambda d: CONFIG.encode(), 0x0E: lambda d: b"\0",
            0x10: self.begin_registration, 0x11: lambda d: self.fill(REG_DOCS, d),
            0x12: self.end_registration, 0x13: lambda d: self.drop_doc(),
            0x14: lambda d: self.begin(D_FNCLOSE, self.phase == 3 and not self.session),
            0x15: lambda d: self.fill((D_FNCLOSE,), d), 0x16: self.pfm_reset,
            0x17: self.end_closing,
            0x20: lambda d: bytes([self.session]) + u16(self.session_no) + u16(self.receipt_no),
            0x21: lambda d: self.begin(D_OPEN, self.phase == 3 and not self.session),
            0x22: self.commit_open_session,
            0x23: lambda d: self.begin(D_CLOSE, self.phase == 3 and self.session),
            0x24: self.commit_close_session,
            0x25: lambda d: self.begin(D_RECEIPT, self.session),
            0x26: lambda d: self.fill((D_RECEIPT,), d), 0x27: lambda d: self.fill((D_RECEIPT,), d),
            0x28: lambda d: self.fill((D_RECEIPT,), d), 0x29: self.commit_receipt,
            0x2A: lambda d: self.begin(D_CORR, self.session),
            0x2B: lambda d: self.fill((D_CORR,), d), 0x2C: self.commit_correction,
            0x2D: lambda d: self.begin(D_CALC, self.phase == 3), 0x2E: self.commit_calc,
            0x30: self.find_fd, 0x31: self.print_fd_by_number, 0x32: self.print_last_fd,
            0x33: self.ticket_ofd, 0x34: lambda d: u16(len(self.archive)),
            0x35: self.summary, 0x36: self.fiscal_parameter,
            0x37: self.select_fd, 0x38: self.read_fd,
            0x40: self.print_line, 0x41: self.cut, 0x42: self.buffer_lines,
            0x43: self.print_buffer, 0x44: self.barcode,
            0x50: lambda d: tlv(30000, dt5(self.now())), 0x51: self.set_time,
            0x60: lambda d: b"".join(m.to_bytes(5, "little") for m in self.money),
            0x61: self.money_report, 0x62: self.reset_money,
            0x70: self.firmware_size, 0x71: self.firmware_block,
        }
        for g, (s, _) in SETTINGS.items():
            self.handlers[g] = lambda d, g=g: self.get_settings(g)
            self.handlers[s] = lambda d, g=g: self.settings[g].update(tlvs(d))

    def reset_fn(self):
        """FN back to phase 1 with an empty archive."""
        self.phase, self.archive, self.selected = 1, [], None
        self.reg, self.reg_tlvs = None, {}          # (inn, rnm, tax); stored TLVs by tag
        self.rereg_left, self.rereg_done = 11, 0
        self.session, self.session_no, self.receipt_no = 0, 0, 0
        self.drop_doc()

    def drop_doc(self):
        self.doc, self.doc_data = 0, b""
        self.filled, self.pending = 0, {}      # pending: TLVs sent, by tag

    def now(self):
        return datetime.datetime.now() + self.offset

    def out(self, s, align=0):
        for line in str(s).splitlines() or [""]:
            line = line.center(WIDTH) if align == 1 else line.rjust(WIDTH) if align == 2 else line
            print("PRINT: " + line.rstrip(), flush=True)

    # ---- frame level ----
    def answer(self, crc_ok, cmd, data):
        try:
            need(crc_ok, E_CRC)
            handler = self.handlers.get(cmd)
            need(handler, E_CMD)
            return frame(0, handler(data) or b"")
        except Fail as e:
            code = e.code
        except (IndexError, ValueError, struct.error, OverflowError):
            code = E_PARAM
        except Exception:               # a bug here must not stop the stand-in
            traceback.print_exc()
            code = E_PARAM
        self.errors.append(code)
        return frame(code, bytes([code]))

    # ---- service ----
    def get_status(self, d):
        return ascii(SERIAL, 12) + dt5(self.now()) + bytes([0, 0, 1, self.phase])

    def storage_status(self, d):
        last = self.archive[-1].number if self.archive else 0
        return (bytes([self.phase, self.doc, self.filled, self.session, 0]) + dt5(self.now())
                + ascii(FN_SERIAL, 16) + u32(last))

    def reg_params(self, d):
        need(self.reg)
        inn, rnm, tax = self.reg
        return rnm + inn + bytes([self.mask(9999), tax, self.mask(1057)])

    def mask(self, tag):
        val = self.reg_tlvs.get(tag)
        return val[0] if val else 0

    def reg_body(self):
        body = b"".join(tlv(t, v) for t, v in self.reg_tlvs.items())
        if self.reg:
            inn, rnm, tax = self.reg
            body += tlv(1018, inn) + tlv(1037, rnm) + tlv(1062, bytes([tax]))
        return body

    def ip_params(self, d):
        s = self.settings[0x52]
        return b"".join(ip4(s.get(t, b"")) for t in (30002, 30003, 30004))

    # ---- documents ----
    def begin(self, code, allowed=True):
        need(allowed and not self.doc)
        self.drop_doc()
        self.doc = code

    def fill(self, codes, data):
        need(self.doc in codes)
        items = tlvs(data, nested=True)
        self.doc_data += bytes(data)
        self.filled = 1
        self.pending.update(items)

    def add_fd(self, kind, body, tail=b""):
        """Form a fiscal document: number, time, fiscal sign and its TLVs."""
        number, when = len(self.archive) + 1, self.now()
        body = tlv(1012, unixtime(when)) + tlv(1040, u32(number)) + body
        sign = binascii.crc32(bytes([kind]) + body)
        fd = FD(number, kind, when, sign, body + tlv(1077, b"\0\0" + struct.pack(">I", sign)), tail)
        self.archive.append(fd)
        self.drop_doc()
        return fd

    # ---- registration ----
    def begin_registration(self, d):
        size(d, 1)
        need(d[0] <= 2, E_PARAM)
        if d[0] == 0:
            ok = self.phase == 1
        else:
            ok = self.phase == 3 and not self.session and self.rereg_left > 0
        self.begin((D_REG, D_REREG_FN, D_REREG)[d[0]], ok)

    def end_registration(self, d):
        need(self.doc in REG_DOCS)
        size(d, 33, 34)
        rereg, reason = self.doc != D_REG, d[33] if len(d) > 33 else 0
        merged = {**(self.reg_tlvs if rereg else {}), **self.pending}
        self.reg_tlvs = {t: merged[t] for t in REG_TAGS if t in merged}
        self.reg = (bytes(d[:12]), bytes(d[12:32]), d[32])
        tail = bytes(d[:33]) + bytes([self.mask(9999)]) + (bytes([reason]) if rereg else b"")
        fd = self.add_fd(REREG if rereg else REG, self.reg_body(), tail)
        self.phase = 3
        if rereg:
            self.rereg_done += 1
            self.rereg_left -= 1
        return u32(fd.number) + u32(fd.sign)

    def end_closing(self, d):
        need(self.doc == D_FNCLOSE)
        inn, rnm, _ = self.reg
        fd = self.add_fd(FNCLOSE, tlv(1018, inn) + tlv(1037, rnm) + self.doc_data, inn + rnm)
        self.phase = 7
        return u32(fd.number) + u32(fd.sign)

    def pfm_reset(self, d):
        size(d, 1)
        need(d[0] == 0x16, E_PARAM)
        self.reset_fn()

    # ---- sessions and receipts ----
    def commit_open_session(self, d):
        need(self.doc == D_OPEN)
        self.session_no, self.receipt_no = self.session_no + 1, 0
        fd = self.add_fd(OPEN, tlv(1038, u32(self.session_no)), u16(self.session_no))
        self.session = 1
        return u16(self.session_no) + u32(fd.number) + u32(fd.sign)

    def commit_close_session(self, d):
        need(self.doc == D_CLOSE)
        fd = self.add_fd(CLOSE, tlv(1038, u32(self.session_no)), u16(self.session_no))
        self.session = 0
        return u16(self.session_no) + u32(fd.number) + u32(fd.sign)

    def check(self, kind, op, total):
        """Commit the open receipt or correction: counters, FD, answer."""
        need(1 <= op <= 4, E_PARAM)
        sign = 1 if op in (1, 4) else -1
        pay = [num(self.pending.get(t, b"")) for t in (1031, 1081)]
        self.receipt_no += 1
        body = (tlv(1038, u32(self.session_no)) + tlv(1042, u32(self.receipt_no))
                + tlv(1054, bytes([op])) + tlv(1020, total.to_bytes(8, "little")) + self.doc_data)
        fd = self.add_fd(kind, body, bytes([op]) + total.to_bytes(5, "little"))
        for k in (0, 1):
            self.money[k] = max(0, self.money[k] + sign * pay[k])
        return u16(self.receipt_no) + u32(fd.number) + u32(fd.sign)

    def commit_receipt(self, d):
        need(self.doc == D_RECEIPT)
        need(len(d) >= 6, E_PARAM)
        note = text(d[6:])
        res = self.check(RECEIPT, d[0], num(d[1:6]))
        if note.strip():
            self.out(note)
        return res

    def commit_correction(self, d):
        need(self.doc == D_CORR)
        size(d, 10)
        return self.check(CORR, d[0], num(d[2:10]))

    def commit_calc(self, d):
        need(self.doc == D_CALC)
        first = self.archive[0].when if self.archive else self.now()
        count = len(self.archive) + 1
        fd = self.add_fd(CALC, b"", u32(count) + dt5(first))
        return u32(fd.number) + u32(fd.sign) + u32(count) + date3(first)

    # ---- archive ----
    def fd(self, d):
        need(len(d) >= 4, E_PARAM)
        n = num(d[:4])
        need(1 <= n <= len(self.archive), E_NOFD)
        return self.archive[n - 1]

    def last_reg(self):
        regs = [f for f in self.archive if f.kind in (REG, REREG)]
        need(regs, E_NOFD)
        return regs[-1]

    def find_fd(self, d):
        size(d, 4, 5)
        fd = self.fd(d)
        if len(d) > 4 and d[4] == 1:
            self.print_fd(fd)
        return bytes([fd.kind, 0]) + dt5(fd.when) + u32(fd.number) + u32(fd.sign) + fd.tail

    def print_fd(self, fd):
        self.out(f"Копия ФД №{fd.number}, тип {fd.kind}, {fd.when:%d.%m.%Y %H:%M}, ФП {fd.sign}")
        self.print_tlvs(fd.body, "")

    def print_tlvs(self, data, pad):
        for tag, val in tlvs(data):
            if tag in STLV_TAGS:
                self.out(f"{pad}{tag}:")
                self.print_tlvs(val, pad + "  ")
            elif tag in TEXT_TAGS:
                self.out(f"{pad}{tag}: {text(val)}")
            elif tag == 1012 and len(val) == 4:
                when = datetime.datetime(1970, 1, 1) + datetime.timedelta(seconds=num(val))
                self.out(f"{pad}{tag}: {when:%d.%m.%Y %H:%M}")
            else:
                self.out(f"{pad}{tag}: {val.hex(' ')}")

    def print_fd_by_number(self, d):
        size(d, 4)
        self.print_fd(self.fd(d))

    def print_last_fd(self, d):
        need(self.archive, E_NOFD)
        self.print_fd(self.archive[-1])

    def ticket_ofd(self, d):
        size(d, 4)
        fd = self.fd(d)
        fpo = (struct.pack(">I", binascii.crc32(b"OFD" + u32(fd.number) + u32(fd.sign))) * 5)[:18]
        self.out(f"Подтверждение оператора для ФД №{fd.number}: ФПО {fpo.hex()}")
        return dt5(fd.when) + fpo + u32(fd.number)

    def summary(self, d):
        fd = self.last_reg()
        return dt5(fd.when) + fd.tail[:34] + u32(fd.number) + u32(fd.sign)

    def fiscal_parameter(self, d):
        size(d, 2)
        tag = num(d)
        found = [v for t, v in tlvs(self.last_reg().body) if t == tag]
        need(found, E_NOFD)
        return tlv(tag, found[0])

    def select_fd(self, d):
        size(d, 4)
        self.selected = self.fd(d)
        return u16(self.selected.kind) + u16(len(self.selected.body))

    def read_fd(self, d):
        need(self.selected, E_NOFD)
        res = b""
        for tag, val in tlvs(self.selected.body):
            if len(res) + 4 + len(val) > MAX_DATA:
                break
            res += tlv(tag, val)
        return res

    # ---- printing ----
    def print_line(self, d):
        need(len(d) >= 2, E_PARAM)
        self.out(text(d[2:]), d[1])

    def buffer_lines(self, d):
        for tag, val in tlvs(d, nested=True):
            if tag == 39999:
                need(len(val) >= 2, E_PARAM)
                self.lines.append((text(val[2:]), val[1]))

    def print_buffer(self, d):
        for line, align in self.lines:
            self.out(line, align)
        self.lines = []

    def barcode(self, d):
        self.out("QR: " + text(d))

    def cut(self, d):
        size(d, 1)
        self.out("---- частичный отрез ----" if d[0] else "---- отрез ----")

    # ---- settings ----
    def set_time(self, d):
        for tag, val in tlvs(d):
            if tag == 30000:
                size(val, 5)
                want = datetime.datetime(2000 + val[0], val[1], val[2], val[3], val[4])
                self.offset = want - datetime.datetime.now().replace(second=0, microsecond=0)

    def get_settings(self, group):
        # empty values go first: the program's reader misses a trailing empty TLV
        items = sorted(self.settings[group].items(), key=lambda kv: len(kv[1]) > 0)
        return b"".join(tlv(t, v) for t, v in items)

    # ---- money and firmware ----
    def money_report(self, d):
        self.out("Денежные счетчики")
        self.out(f"Наличные: {self.money[0] / 100:.2f}")
        self.out(f"Электронные: {self.money[1] / 100:.2f}")

    def reset_money(self, d):
        self.money = [0, 0]

    def firmware_size(self, d):
        need(self.firmware is not None, E_NOFD)
        return u32(len(self.firmware))

    def firmware_block(self, d):
        size(d, 2)
        need(self.firmware is not None, E_NOFD)
        n = num(d)
        need(n * 512 < len(self.firmware), E_BLOCK)
        return self.firmware[n * 512:n * 512 + 512]


def frames(buf):
    """Take complete frames off buf; yield (crc_ok, cmd, data). Resyncs on B6 29."""
    while True:
        i = buf.find(START)
        if i < 0:
            del buf[:len(buf) - (buf[-1:] == START[:1])]
            return
        del buf[:i]
        if len(buf) < 4:
            return
        n = struct.unpack_from(">H", buf, 2)[0]
        if n == 0 or n > 4096:
            del buf[:2]
            continue
        if len(buf) < n + 6:
            return
        body, crc = bytes(buf[2:4 + n]), bytes(buf[4 + n:6 + n])
        del buf[:n + 6]
        yield crc == u16(binascii.crc_hqx(body, 0xFFFF)), body[2], body[3:]


def serve(kkt, master):
    buf, last = bytearray(), time.monotonic()
    while True:
        ready, _, _ = select.select([master], [], [], 0.5)
        if not ready:
            if buf and time.monotonic() - last > 1.0:
                buf.clear()             # drop a partial frame left by a closed client
            continue
        try:
            chunk = os.read(master, 4096)
        except OSError:
            chunk = b""
        if not chunk:
            time.sleep(0.05)
            continue
        buf += chunk
        last = time.monotonic()
        for crc_ok, cmd, data in frames(buf):
            os.write(master, kkt.answer(crc_ok, cmd, data))


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the KKT on a pseudo-terminal.")
    ap.add_argument("path", help="symlink to create for the port")
    ap.add_argument("--firmware", help="firmware image served by commands 0x70/0x71")
    args = ap.parse_args()
    firmware = None
    if args.firmware:
        with open(args.firmware, "rb") as f:
            firmware = f.read()

    master, slave = os.openpty()    # slave stays open: no EIO when the client closes
    tty.setraw(slave)
    name = os.ttyname(slave)
    if os.path.islink(args.path):
        os.unlink(args.path)
    os.symlink(name, args.path)
    for sig in (signal.SIGTERM, signal.SIGINT):
        signal.signal(sig, lambda *_: sys.exit(0))
    try:
        print("ready " + args.path, flush=True)
        serve(KKT(firmware), master)
    finally:
        if os.path.islink(args.path) and os.readlink(args.path) == name:
            os.unlink(args.path)


if __name__ == "__main__":
    main()
