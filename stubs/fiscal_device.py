#!/usr/bin/env python3
"""Stand-in for the fiscal device (a cash register's fiscal printer), not the device itself.

It serves MicroTool's serial link on a pseudo-terminal: ENQ is answered with ACK; a frame
STX, text, two checksum digits, ETX is answered with ACK, STX, reply text, its checksum, ETX.
The reply text is code/status1/status2/ and any data fields, each followed by '/'. Its two
commands, H/n/t/text/ (store header line n, type t) and h/n/ (read it back), are the
stand-in's own; any other command is refused with code 06.

    python3 stubs/fiscal_device.py PATH [STATUS1 STATUS2]

links PATH to the pseudo-terminal and serves until it is killed; STATUS1 and STATUS2 are two
hex digits each (default 00), sent in every reply. Each frame and its answer go to stderr.
"""
import os
import pty
import sys
import tty

STX, ETX, ENQ, ACK = 0x02, 0x03, 0x05, 0x06
FIELDS = {"H": 3, "h": 1}


def checksum(text):
    """The sum of the text's bytes kept in one byte, then mod 100, as two digits."""
    return "%02d" % (sum(text.encode("cp1253")) % 256 % 100)


def answer(text, header):
    """Returns the reply code and data fields for one frame's text."""
    if len(text) < 2 or checksum(text[:-2]) != text[-2:]:
        return "06", []
    fields = text[:-2].split("/")[:-1]
    command, args = fields[0] if fields else "", fields[1:]
    if command not in FIELDS:
        return "06", []
    if len(args) != FIELDS[command]:
        return "01", []
    if args[0] not in ("1", "2", "3", "4", "5", "6"):
        return "05", []
    if command == "h":
        return "00", list(header.get(args[0], ("0", "")))
    if args[1] not in ("0", "1"):
        return "05", []
    if len(args[2]) > (24 if args[1] == "1" else 32):
        return "02", []
    header[args[0]] = (args[1], args[2])
    return "00", []


def serve(master, status):
    header = {}
    frame = None
    while True:
        for byte in os.read(master, 1024):
            if frame is None:
                if byte == ENQ:
                    os.write(master, bytes([ACK]))
                elif byte == STX:
                    frame = bytearray()
            elif byte == ETX:
                text = frame.decode("cp1253")
                code, data = answer(text, header)
                reply = "".join(field + "/" for field in [code] + status + data)
                os.write(master, bytes([ACK, STX]) + (reply + checksum(reply)).encode("cp1253") + bytes([ETX]))
                print("got %r, answered %r" % (text, reply), file=sys.stderr, flush=True)
                frame = None
            else:
                frame.append(byte)


def main():
    path = sys.argv[1]
    status = sys.argv[2:4] or ["00", "00"]
    # The slave fd stays open here, so the program can close and open the port again.
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    serve(master, status)


if __name__ == "__main__":
    main()
