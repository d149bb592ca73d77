#!/usr/bin/env python3
"""SQL Server stand-in for AlriLor (no SQL Server can be had on this machine).

A small TDS 7.4 server on loopback for the program's SqlClient: it answers PRELOGIN (encryption not
supported), LOGIN7 (LOGINACK, DONE), SQL batches, sp_executesql calls (parameterized commands) and
transaction requests, and runs the SQL on a SQLite file. Result columns are sent as NVARCHAR text;
failures come back as ERROR tokens. The system procedure the program sends, sp_tables, is answered
from the SQLite catalog; ISNULL, LEFT and TRUNCATE TABLE get their SQL Server meaning.

    mssql_stub.py --port 51433 --db /tmp/alrilor/mssql.db
"""
import argparse
import re
import socketserver
import sqlite3
import struct

PRELOGIN, LOGIN7, SQLBATCH, RPC, ATTENTION, TRANSMGR, REPLY = 0x12, 0x10, 0x01, 0x03, 0x06, 0x0E, 0x04
DONE_MORE, DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x01, 0x02, 0x10, 0x20
PACKET_SIZE = 4096
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
SP_TABLES = re.compile(r"^\s*(exec(ute)?\s+)?sp_tables\b", re.I)
# SQL Server spellings that SQLite reads otherwise: (pattern, SQLite form)
DIALECT = [(re.compile(r"^\s*truncate\s+table\s+", re.I), "DELETE FROM "),
           (re.compile(r"\bisnull\s*\(", re.I), "IFNULL("),
           (re.compile(r"\bleft\s*\(", re.I), "SQLSERVER_LEFT(")]


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(status=0, count=0, cmd=0):
    return b"\xFD" + struct.pack("<HHQ", status, cmd, count)


def env_change(kind, new, old=b""):
    body = bytes([kind]) + new + old
    return b"\xE3" + struct.pack("<H", len(body)) + body


def error(message, number=50000):
    body = (struct.pack("<iBB", number, 1, 16) + us_varchar(message) + b_varchar("ALRILOR-STUB")
            + b_varchar("") + struct.pack("<i", 1))
    return b"\xAA" + struct.pack("<H", len(body)) + body


def result_set(columns, rows):
    out = bytearray(b"\x81" + struct.pack("<H", len(columns)))
    for name in columns:
        out += struct.pack("<IH", 0, 0x0001) + b"\xE7" + struct.pack("<H", 8000) + COLLATION + b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for value in row:
            if value is None:
                out += b"\xFF\xFF"
            else:
                data = (value.hex() if isinstance(value, bytes) else str(value)).encode("utf-16-le")[:8000]
                out += struct.pack("<H", len(data)) + data
    return bytes(out)


def split_statements(sql):
    """Splits a batch into complete SQLite statements (semicolons inside quotes are kept)."""
    statements, current = [], ""
    for part in sql.split(";"):
        current += part + ";"
        if sqlite3.complete_statement(current):
            if current.strip(" \t\r\n;"):
                statements.append(current.strip())
            current = ""
    if current.strip(" \t\r\n;"):
        statements.append(current.strip(" \t\r\n;"))
    return statements


def read_param(data, pos):
    """Reads one RPC parameter value (TYPE_INFO then the value); returns (value, next position)."""
    kind = data[pos]
    pos += 1
    if kind in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5):  # n/var/char and varbinary
        size = struct.unpack("<H", data[pos:pos + 2])[0]
        pos += 2 if kind == 0xA5 else 7
        if size == 0xFFFF:  # (max): partially length-prefixed chunks
            total = struct.unpack("<Q", data[pos:pos + 8])[0]
            pos += 8
            raw = bytearray()
            while total != 0xFFFFFFFFFFFFFFFF:
                chunk = struct.unpack("<I", data[pos:pos + 4])[0]
                pos += 4
                if chunk == 0:
                    break
                raw += data[pos:pos + chunk]
                pos += chunk
            value = None if total == 0xFFFFFFFFFFFFFFFF else bytes(raw)
        else:
            length = struct.unpack("<H", data[pos:pos + 2])[0]
            pos += 2
            value = None if length == 0xFFFF else data[pos:pos + length]
            pos += 0 if value is None else length
    elif kind == 0x63:  # ntext
        pos += 4 + 5
        length = struct.unpack("<I", data[pos:pos + 4])[0]
        value, pos = data[pos + 4:pos + 4 + length], pos + 4 + length
    else:  # int, bit, float, decimal, datetime: a byte length then the bytes
        pos += 3 if kind in (0x6A, 0x6C) else 1
        length = data[pos]
        value, pos = (data[pos + 1:pos + 1 + length] if length else None), pos + 1 + length
    if value is None:
        return None, pos
    if kind in (0xE7, 0xEF, 0x63):
        return value.decode("utf-16-le"), pos
    if kind in (0xA7, 0xAF):
        return value.decode("latin-1"), pos
    if kind in (0x26, 0x68):
        return int.from_bytes(value, "little", signed=True), pos
    if kind == 0x6D:
        return struct.unpack("<d" if len(value) == 8 else "<f", value)[0], pos
    if kind in (0x6A, 0x6C):
        scale = data[pos - length - 2]
        number = int.from_bytes(value[1:], "little") / 10 ** scale
        return number if value[0] else -number, pos
    return bytes(value), pos


class TdsHandler(socketserver.BaseRequestHandler):
    def setup(self):
        self.db = sqlite3.connect(self.server.db_path, isolation_level=None)
        self.db.create_function("SQLSERVER_LEFT", 2, lambda text, count: None if text is None else str(text)[:count])
        self.transaction = 0

    def finish(self):
        self.db.close()

    def read_exact(self, size):
        data = b""
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                raise ConnectionError
            data += chunk
        return data

    def read_message(self):
        payload, kind = b"", None
        while True:
            kind, status, length = struct.unpack(">BBH", self.read_exact(8)[:4])
            payload += self.read_exact(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, payload, kind=REPLY):
        chunk = PACKET_SIZE - 8
        parts = [payload[i:i + chunk] for i in range(0, len(payload), chunk)] or [b""]
        for number, part in enumerate(parts, 1):
            status = 0x01 if number == len(parts) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", kind, status, len(part) + 8, 0, number % 256, 0) + part)

    def handle(self):
        try:
            while True:
                kind, payload = self.read_message()
                if kind == PRELOGIN:
                    self.send(self.prelogin())
                elif kind == LOGIN7:
                    self.send(env_change(1, b_varchar("alrilor"), b_varchar("master"))
                              + env_change(7, bytes([5]) + COLLATION, b"\x00")
                              + env_change(4, b_varchar(str(PACKET_SIZE)), b_varchar(str(PACKET_SIZE)))
                              + self.login_ack() + done())
                elif kind == SQLBATCH:
                    headers = struct.unpack("<I", payload[:4])[0]
                    self.send(self.batch(payload[headers:].decode("utf-16-le")))
                elif kind == RPC:
                    headers = struct.unpack("<I", payload[:4])[0]
                    self.send(self.rpc(payload[headers:]))
                elif kind == TRANSMGR:
                    self.send(self.transaction_request(payload))
                elif kind == ATTENTION:
                    self.send(done(DONE_ATTN))
                else:
                    self.send(error("stand-in: request type 0x%02X is not supported" % kind) + done(DONE_ERROR))
        except (ConnectionError, OSError):
            pass

    @staticmethod
    def prelogin():
        options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"),
                   (0x03, b""), (0x04, b"\x00")]
        offset, head, body = len(options) * 5 + 1, b"", b""
        for token, data in options:
            head += struct.pack(">BHH", token, offset + len(body), len(data))
            body += data
        return head + b"\xFF" + body

    @staticmethod
    def login_ack():
        body = b"\x01" + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar("Microsoft SQL Server") + bytes([15, 0, 0x07, 0xD0])
        return b"\xAD" + struct.pack("<H", len(body)) + body

    def transaction_request(self, payload):
        headers = struct.unpack("<I", payload[:4])[0]
        request = struct.unpack("<H", payload[headers:headers + 2])[0]
        if request == 5:  # begin
            self.db.execute("BEGIN")
            self.transaction += 1
            return env_change(8, bytes([8]) + struct.pack("<Q", self.transaction), b"\x00") + done()
        old = bytes([8]) + struct.pack("<Q", self.transaction)
        if self.db.in_transaction:
            self.db.execute("COMMIT" if request == 7 else "ROLLBACK")
        return env_change(9 if request == 7 else 10, b"\x00", old) + done()

    def rpc(self, data):
        """sp_executesql: @stmt, @params, then the values, run with SQLite's @name parameters."""
        name_length = struct.unpack("<H", data[:2])[0]
        if name_length != 0xFFFF or struct.unpack("<H", data[2:4])[0] != 10:
            return error("stand-in: only sp_executesql calls are supported") + done(DONE_ERROR)
        pos, values = 6, []
        while pos < len(data) and data[pos] not in (0x80, 0xFF):
            length = data[pos]
            name = data[pos + 1:pos + 1 + 2 * length].decode("utf-16-le")
            value, pos = read_param(data, pos + 1 + 2 * length + 1)
            values.append((name, value))
        statement = values[0][1]
        params = {name.lstrip("@"): value for name, value in values[2:]}
        out = self.batch(statement, params)
        # inside a procedure call the statements end with DONEINPROC, the call with RETURNSTATUS and DONEPROC
        return out[:-13] + b"\xFF" + out[-12:] + b"\x79" + struct.pack("<i", 0) + b"\xFE" + struct.pack("<HHQ", 0, 0, 0)

    def batch(self, sql, params=None):
        out = bytearray()
        if SP_TABLES.match(sql):
            rows = self.db.execute("SELECT NULL, 'dbo', name, 'TABLE', NULL FROM sqlite_master "
                                   "WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name").fetchall()
            return result_set(["TABLE_QUALIFIER", "TABLE_OWNER", "TABLE_NAME", "TABLE_TYPE", "REMARKS"], rows) \
                + done(DONE_COUNT, len(rows), 0xC1)
        statements = split_statements(sql)
        for index, statement in enumerate(statements):
            more = DONE_MORE if index < len(statements) - 1 else 0
            for pattern, replacement in DIALECT:
                statement = pattern.sub(replacement, statement)
            try:
                cursor = self.db.execute(statement, params or {})
                if cursor.description:
                    rows = cursor.fetchall()
                    out += result_set([d[0] for d in cursor.description], rows) + done(DONE_COUNT | more, len(rows), 0xC1)
                else:
                    out += done(DONE_COUNT | more, max(cursor.rowcount, 0))
            except sqlite3.Error as exc:
                out += error(str(exc)) + done(DONE_ERROR)
                break
        return bytes(out) or done()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=51433)
    parser.add_argument("--db", required=True)
    args = parser.parse_args()
    server = Server(("127.0.0.1", args.port), TdsHandler)
    server.db_path = args.db
    server.serve_forever()


if __name__ == "__main__":
    main()
