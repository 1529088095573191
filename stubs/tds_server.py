#!/usr/bin/env python3
"""Stand-in for the WelsaRix database server (SQL Server).

A TDS 7.4 endpoint for the application's SqlClient: PRELOGIN (answered without encryption),
LOGIN7, then SQL batches and RPC sp_executesql calls with NVARCHAR and integer parameters. Each
statement runs in PostgreSQL through psql (schema and seed rows: welsarix.sql), the parameters
bound as psql variables; rows come back as a TDS result set of NVARCHAR columns, and a failing
statement as a TDS error.

Usage: tds_server.py [port] [database]
"""
import csv
import io
import os
import re
import socketserver
import struct
import subprocess
import sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 1433
DATABASE = sys.argv[2] if len(sys.argv) > 2 else "welsarix"
PACKET_SIZE = 4096
NULL_MARK = "\\N"
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General, case-insensitive

# Packet types.
SQL_BATCH, RPC, TABULAR, ATTENTION, LOGIN7, PRELOGIN = 0x01, 0x03, 0x04, 0x06, 0x10, 0x12
# Done statuses.
DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x02, 0x10, 0x20


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def done(kind=0xFD, status=0, count=0):
    return bytes([kind]) + struct.pack("<HHQ", status, 0xC1, count)


def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("WELSARIX") + b_varchar("") + struct.pack("<i", 1)
    return token(0xAA, body)


def prelogin_reply():
    options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])),  # version
               (1, b"\x02"),                            # encryption: not supported
               (2, b"\x00"),                            # instance: matches
               (3, b""),                                # thread id
               (4, b"\x00")]                            # no MARS
    offset = 5 * len(options) + 1
    head, data = b"", b""
    for kind, value in options:
        head += struct.pack(">BHH", kind, offset + len(data), len(value))
        data += value
    return head + b"\xFF" + data


def login_reply():
    ack = b"\x01" + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar("WelsaRix") + bytes([15, 0, 0x07, 0xD0])
    return (token(0xE3, b"\x01" + b_varchar(DATABASE) + b_varchar("master"))
            + token(0xE3, b"\x07" + bytes([len(COLLATION)]) + COLLATION + b"\x00")
            + token(0xAD, ack)
            + token(0xE3, b"\x04" + b_varchar(str(PACKET_SIZE)) + b_varchar(str(PACKET_SIZE)))
            + done())


def read_value(data, pos):
    """One RPC parameter value (TYPE_INFO and data) at pos; returns (value, next pos)."""
    kind = data[pos]
    pos += 1
    if kind == 0xE7:  # NVARCHAR
        maxlen = struct.unpack_from("<H", data, pos)[0]
        pos += 2 + len(COLLATION)
        if maxlen == 0xFFFF:  # nvarchar(max), sent in chunks
            total = struct.unpack_from("<Q", data, pos)[0]
            pos += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, pos
            chunks = b""
            while True:
                size = struct.unpack_from("<I", data, pos)[0]
                pos += 4
                if size == 0:
                    return chunks.decode("utf-16-le"), pos
                chunks += data[pos:pos + size]
                pos += size
        size = struct.unpack_from("<H", data, pos)[0]
        pos += 2
        if size == 0xFFFF:
            return None, pos
        return data[pos:pos + size].decode("utf-16-le"), pos + size
    if kind == 0x26:  # INTN
        size = data[pos + 1]
        pos += 2
        return (int.from_bytes(data[pos:pos + size], "little", signed=True) if size else None), pos + size
    raise ValueError("unsupported parameter type 0x%02X" % kind)


def parse_rpc(data):
    """The statement and its named parameters of an sp_executesql call."""
    pos = struct.unpack_from("<I", data, 0)[0]  # past ALL_HEADERS
    name_length = struct.unpack_from("<H", data, pos)[0]
    pos += 2
    if name_length == 0xFFFF:
        proc = "sp_executesql" if struct.unpack_from("<H", data, pos)[0] == 10 else "?"
        pos += 2
    else:
        proc = data[pos:pos + 2 * name_length].decode("utf-16-le")
        pos += 2 * name_length
    if proc.lower() != "sp_executesql":
        raise ValueError("unsupported procedure " + proc)
    pos += 2  # option flags
    values = []
    while pos < len(data):
        size = data[pos]
        name = data[pos + 1:pos + 1 + 2 * size].decode("utf-16-le")
        value, pos = read_value(data, pos + 2 + 2 * size)  # past the status flags
        values.append((name.lstrip("@").lower(), value))
    return values[0][1], dict(values[2:])


def run(sql, parameters):
    """Runs one statement in PostgreSQL; returns (columns, rows), or (None, []) for no result set."""
    command = ["psql", "-X", "-q", "--csv", "-v", "ON_ERROR_STOP=1", "-P", "null=" + NULL_MARK, "-d", DATABASE]

    def bind(match):
        if match.group(1):
            return match.group(1)
        name = match.group(2).lower()
        if name not in parameters:
            raise ValueError("Must declare the scalar variable \"@%s\"." % match.group(2))
        if parameters[name] is None:
            return "NULL"
        command.extend(["-v", "p_%s=%s" % (name, parameters[name])])
        return ":'p_%s'" % name

    text = re.sub(r"('(?:[^']|'')*')|@(\w+)", bind, sql)
    env = dict(os.environ, PGOPTIONS="-c search_path=dbo,public -c client_min_messages=warning")
    finished = subprocess.run(command, input=text, capture_output=True, text=True, env=env)
    if finished.returncode != 0:
        raise RuntimeError(re.sub(r"^psql:[^:]*:\d+: ", "", finished.stderr.strip()))
    table = list(csv.reader(io.StringIO(finished.stdout)))
    if not table:
        return None, []
    rows = [[None if v == NULL_MARK else v for v in row] for row in table[1:]]
    return table[0], rows


def result_set(columns, rows):
    out = b"\x81" + struct.pack("<H", len(columns))
    for name in columns:
        out += struct.pack("<IH", 0, 0x0001) + b"\xE7" + struct.pack("<H", 8000) + COLLATION + b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for value in row:
            if value is None:
                out += b"\xFF\xFF"
            else:
                encoded = value.encode("utf-16-le")
                out += struct.pack("<H", len(encoded)) + encoded
    return out


def execute(sql, parameters, is_rpc):
    try:
        columns, rows = run(sql, parameters)
        body = result_set(columns, rows) if columns is not None else b""
        status = DONE_COUNT if columns is not None else 0
    except (RuntimeError, ValueError) as e:
        body, status, rows = error(str(e)), DONE_ERROR, []
    if is_rpc:
        return body + done(0xFF, status, len(rows)) + b"\x79" + struct.pack("<i", 0) + done(0xFE, status & DONE_ERROR)
    return body + done(0xFD, status, len(rows))


class Session(socketserver.BaseRequestHandler):
    def receive(self):
        """One whole message: (packet type, data), or (None, None) when the client is gone."""
        kind, data = None, b""
        while True:
            header = self.read(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            data += self.read(length - 8) or b""
            if status & 0x01:
                return kind, data

    def read(self, size):
        buffer = b""
        while len(buffer) < size:
            chunk = self.request.recv(size - len(buffer))
            if not chunk:
                return None
            buffer += chunk
        return buffer

    def send(self, data):
        step = PACKET_SIZE - 8
        parts = [data[i:i + step] for i in range(0, len(data), step)] or [b""]
        for number, part in enumerate(parts, 1):
            last = 0x01 if number == len(parts) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", TABULAR, last, len(part) + 8, 0, number % 256, 0) + part)

    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == PRELOGIN:
                self.send(prelogin_reply())
            elif kind == LOGIN7:
                self.send(login_reply())
            elif kind == SQL_BATCH:
                sql = data[struct.unpack_from("<I", data, 0)[0]:].decode("utf-16-le")
                self.send(execute(sql, {}, False))
            elif kind == RPC:
                try:
                    sql, parameters = parse_rpc(data)
                except ValueError as e:
                    self.send(error(str(e)) + done(0xFE, DONE_ERROR))
                    continue
                self.send(execute(sql, parameters, True))
            elif kind == ATTENTION:
                self.send(done(0xFD, DONE_ATTN))
            else:
                self.send(error("unsupported request type 0x%02X" % kind) + done(0xFD, DONE_ERROR))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    Server(("127.0.0.1", PORT), Session).serve_forever()
