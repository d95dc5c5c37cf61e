#!/usr/bin/env python3
"""Stand-in for the GPRS/LAN module of the cash register (a device, not rebuilt here).

Opens a pseudo-terminal, links it as /dev/ttyUSB0 (or the path given) and answers, from its
own in-memory state, what GPRSControl sends over the serial port at the device's speed of
115200 baud (bytes sent at another speed are noise to it and go unanswered):
- the probe: EOT to a CAN that ends a burst;
- text requests: CAN.. ENQ -> ACK, then STX text '/' d1 d2 ETX, answered ACK (NAK on a bad
  checksum) and a reply in the same framing, sent again on NAK;
- command frames: STX SEQ CMD DATA C1 C2 LF, answered STX SEQ ST1 ST2 DATA C1 C2 END, or
  ACK SEQ ST1 ST2 C1 C2 END without data; END is '@' for EXE;DIRECT, else LF.
Python 3 standard library only. Stops on SIGTERM and removes its link.
"""
import os
import select
import signal
import sys
import termios
import time
import tty

STX, ETX, EOT, ENQ, ACK, LF, NAK, CAN = 0x02, 0x03, 0x04, 0x05, 0x06, 0x0A, 0x15, 0x18
SPEED = termios.B115200
BURST_END = 0.02           # a CAN with no byte after it for this long ends a burst
RESENDS = 5
VAT_KEY = 'NS;VAT;23KTR9;'
ADDRESSES = ('IP', 'DNS1', 'DNS2', 'GW')
# Status1 codes of a command reply, as MainForm.Status1 names them.
UNKNOWN_COMMAND, WRONG_CHECKSUM, INVALID_FIELD, NO_LOG_ENTRY = 1, 2, 5, 7
# Log entry types, as MainForm.TransformLog names them.
LOG_ENTRY, PARSER_ERROR, PROTOCOL_ERROR = 1, 4, 5


def checksum(data, start=0):
    """Two ASCII digits of (start + sum of data, in a wrapping byte) % 100."""
    value = ((start + sum(data)) & 0xFF) % 100
    return bytes([0x30 + value // 10, 0x30 + value % 10])


def valid_address(value):
    parts = value.split('.')
    return value == '' or (len(parts) == 4 and all(p.isdigit() and int(p) <= 255 for p in parts))


class Device:
    def __init__(self):
        self.settings = {
            ('GPR', 'APN'): 'internet', ('GPR', 'user'): '', ('GPR', 'password'): '',
            ('GPR', 'IP'): '192.168.0.100', ('GPR', 'DNS1'): '192.168.0.1', ('GPR', 'DNS2'): '',
            ('GPR', 'GW'): '192.168.0.1', ('GPR', 'USELAN'): '0', ('GPR', 'LANDHCP'): '1',
            ('HTTP', 'address'): '',
        }
        self.serial_number = 'SN0000000001'
        self.vat = ('000000000', '0' * 64)
        self.pending_vat = None
        self.log = []
        self.add_log(LOG_ENTRY, 0, 'Power on')

    def add_log(self, kind, code, message):
        # ';' separates the fields of a log entry, so it stays out of the message.
        entry = (time.strftime('%H:%M:%S'), kind, code, message.rstrip(';').replace(';', ' '))
        self.log = (self.log + [entry])[-99:]

    def reject(self, code, request):
        self.add_log(PARSER_ERROR, code, 'Rejected ' + request)
        return '%02X;%s' % (code, request[3:])

    # ---- text requests (NG / NS)
    def text_request(self, text):
        f = text.split(';')
        if text == 'NG;LOG;00;':
            return '00;LOG;%02d;' % len(self.log)
        if text == 'NG;VAT;':
            return '00;VAT;%s;%s;%s;' % ((self.serial_number,) + self.vat)
        if text.startswith(VAT_KEY) and len(f) > 4:
            return self.vat_request(text, f[3:])
        if f[0] == 'NS' and len(f) == 4 and f[2] == 'SAVE' and f[3] == '':
            self.add_log(LOG_ENTRY, 0, f[1] + ' settings saved')
            return '00;' + text[3:]
        key = tuple(f[1:3])
        if key not in self.settings or f[0] not in ('NG', 'NS'):
            return self.reject(6, text)
        if f[0] == 'NG' and len(f) == 4 and f[3] == '':
            return '00;%s;%s;%s;' % (key + (self.settings[key],))
        if f[0] == 'NS' and len(f) == 5 and f[4] == '':
            if key[1] in ADDRESSES and not valid_address(f[3]):
                return self.reject(4, text)
            self.settings[key] = f[3]
            return '00;' + text[3:]
        return self.reject(1, text)

    def vat_request(self, text, f):
        hexdigits = '0123456789abcdefABCDEF'
        if f[0] == '1' and len(f) == 4 and f[3] == '':
            number, key = f[1], f[2]
            if not (len(number) == 9 and number.isdigit() and len(key) == 64
                    and all(c in hexdigits for c in key)):
                return self.reject(4, text)
            self.pending_vat = (number, key)
            return '00;' + text[3:]
        if f[0] == '2' and f[1:] == [''] and self.pending_vat:
            self.vat, self.pending_vat = self.pending_vat, None
            self.add_log(LOG_ENTRY, 0, 'VAT number and key stored')
            return '00;' + text[3:]
        return self.reject(4, text)

    # ---- command frames
    def command(self, frame):
        """frame: SEQ CMD DATA C1 C2. Returns the whole reply."""
        seq, cmd, data = (frame or b' ')[0], frame[1:2], frame[2:-2]
        text = data.decode('cp1253', 'replace')
        end = b'@' if text.startswith('EXE;DIRECT;') else b'\n'
        if len(frame) < 4 or frame[-2:] != checksum(frame[:-2]):
            self.add_log(PROTOCOL_ERROR, WRONG_CHECKSUM, 'Wrong checksum')
            return self.status_reply(seq, WRONG_CHECKSUM, end)
        f = text.split(';')
        if cmd == b'G' and f[0] == 'LOG' and len(f) == 3 and f[1].isdigit():
            n = int(f[1])
            if not 1 <= n <= len(self.log):
                return self.status_reply(seq, NO_LOG_ENTRY, end)
            entry = 'LOG;%d;%s;%d;%d;%s' % ((n,) + self.log[n - 1])
            return self.data_reply(seq, entry, end)
        if cmd == b'G' and f[:2] == ['EXE', 'INT'] and len(f) == 4:
            if not (f[2].isdigit() and 1 <= int(f[2]) <= 3600):
                self.add_log(PROTOCOL_ERROR, INVALID_FIELD, 'Rejected ' + text)
                return self.status_reply(seq, INVALID_FIELD, end)
            self.add_log(LOG_ENTRY, 0, 'Interactive mode for %s s' % f[2])
            return self.status_reply(seq, 0, end)
        if cmd == b'G' and text.startswith('EXE;DIRECT;') and text[11:14] in ('NG;', 'NS;'):
            return self.data_reply(seq, self.text_request(text[11:]), end)
        self.add_log(PROTOCOL_ERROR, UNKNOWN_COMMAND, 'Unknown command ' + text)
        return self.status_reply(seq, UNKNOWN_COMMAND, end)

    def data_reply(self, seq, text, end):
        body = bytes([seq]) + b'00' + text.encode('cp1253', 'replace')
        return bytes([STX]) + body + checksum(body) + end

    def status_reply(self, seq, status1, end):
        body = bytes([seq, 0x30 + status1, 0x30])
        return bytes([ACK]) + body + checksum(body) + end

    # ---- the serial line
    def serve(self, fd, line):
        """fd: the device's end; line: the program's end, whose speed the program sets."""
        frame = None           # bytes of the frame being received, after STX
        text_mode = False      # the frame follows ENQ/ACK: a text frame, ended by ETX
        can_pending = False    # the last byte was a CAN
        reply, resends = None, 0
        while True:
            ready = select.select([fd], [], [], BURST_END if can_pending else None)[0]
            if not ready:
                os.write(fd, bytes([EOT]))
                can_pending = False
                continue
            data = os.read(fd, 4096)
            can_pending = False
            if termios.tcgetattr(line)[5] != SPEED:
                continue
            for b in data:
                can_pending = False
                if b == CAN:
                    frame, text_mode, can_pending = None, False, True
                elif frame is not None and b in ((ETX,) if text_mode else (LF,)):
                    if text_mode:
                        reply, resends = self.text_frame(fd, bytes(frame)), 0
                    else:
                        os.write(fd, self.command(bytes(frame)))
                    frame, text_mode = None, False
                elif b == STX:
                    frame = bytearray()
                elif frame is not None:
                    if len(frame) < 4096:
                        frame.append(b)
                elif b == ENQ:
                    os.write(fd, bytes([ACK]))
                    text_mode = True
                elif b == NAK and reply and resends < RESENDS:
                    os.write(fd, reply)
                    resends += 1
                elif b == ACK:
                    reply = None

    def text_frame(self, fd, body):
        """body: text '/' d1 d2. Answers ACK and the reply, or NAK; returns the reply frame."""
        text = body[:-3]
        if len(body) < 3 or body[-3] != 0x2F or body[-2:] != checksum(text, 0x2F):
            os.write(fd, bytes([NAK]))
            return None
        answer = self.text_request(text.decode('cp1253', 'replace')).encode('cp1253', 'replace')
        reply = bytes([STX]) + answer + b'/' + checksum(answer, 0x2F) + bytes([ETX])
        os.write(fd, bytes([ACK]) + reply)
        return reply


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB0'
    master, slave = os.openpty()
    tty.setraw(slave)          # the slave stays open, so the line lives while ports close
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *args: sys.exit(0))
    try:
        Device().serve(master, slave)
    finally:
        os.unlink(link)


if __name__ == '__main__':
    main()
