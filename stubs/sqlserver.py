#!/usr/bin/env python3
"""Plain stand-in for Microsoft SQL Server, which cannot run on these machines.

It speaks only the part of SQL Server's TDS wire protocol that System.Data.SqlClient sends for this
project's code (PRELOGIN without TLS, a SQL login, sp_executesql RPCs with nvarchar and varchar
parameters) and runs the statements for real in one in-memory SQLite database made from SCHEMA.

    python3 stubs/sqlserver.py SCHEMA [COMMAND...]

Listens on 127.0.0.1:1433. Given a COMMAND, it serves while that command runs and exits with its
status; without one it serves until stopped.
"""
import socket, socketserver, sqlite3, struct, subprocess, sys, threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS: varchar is cp1252
DONE_ERROR, DONE_COUNT = 0x02, 0x10


class Parameters(dict):
    """Binds parameters by name without regard to case, as SQL Server does."""

    def __getitem__(self, key):
        return dict.__getitem__(self, key.lower())


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def token(kind, body):
    return struct.pack('<BH', kind, len(body)) + body


def parse_rpc(data):
    """Reads an sp_executesql request: the statement, then the named parameters."""
    pos = struct.unpack_from('<I', data)[0]  # ALL_HEADERS
    pos += 6  # 0xFFFF, procedure id 10 (sp_executesql), option flags
    values = []
    while pos < len(data):
        name = data[pos + 1:pos + 1 + 2 * data[pos]].decode('utf-16-le')
        pos += 1 + 2 * data[pos] + 1  # name and status flags
        kind = data[pos]
        if kind not in (0xE7, 0xA7):
            raise ValueError('parameter type 0x%02X is not served' % kind)
        pos += 1 + 2 + 5  # type, max length, collation
        length = struct.unpack_from('<H', data, pos)[0]
        pos += 2
        value = None
        if length != 0xFFFF:
            value = data[pos:pos + length].decode('utf-16-le' if kind == 0xE7 else 'cp1252')
            pos += length
        values.append((name, value))
    statement = values[0][1]
    parameters = Parameters((name.lstrip('@').lower(), value) for name, value in values[2:])
    return statement, parameters


def result(cursor):
    """Rows as nvarchar columns, or the rows changed, ending in the last DONE."""
    if cursor.description is None:
        return done(DONE_COUNT, max(cursor.rowcount, 0))
    out = bytearray(struct.pack('<BH', 0x81, len(cursor.description)))
    for column in cursor.description:
        out += struct.pack('<IHBH', 0, 0x01, 0xE7, 8000) + COLLATION + b_varchar(column[0])
    rows = cursor.fetchall()
    for row in rows:
        out.append(0xD1)
        for value in row:
            if value is None:
                out += b'\xff\xff'
            else:
                text = str(value).encode('utf-16-le')
                out += struct.pack('<H', len(text)) + text
    return bytes(out) + done(DONE_COUNT, len(rows))


def error(message):
    body = struct.pack('<IBB', 50000, 1, 16) + us_varchar(message) + b_varchar('sqlserver.py') + b_varchar('')
    return token(0xAA, body + struct.pack('<I', 1)) + done(DONE_ERROR)


class Handler(socketserver.BaseRequestHandler):
    def receive(self):
        """One whole message, joined from its packets until the EOM status bit."""
        kind, payload, status = None, b'', 0
        while not status & 0x01:
            header = self.request.recv(8, socket.MSG_WAITALL)
            if len(header) < 8:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            payload += self.request.recv(length - 8, socket.MSG_WAITALL)
        return kind, payload

    def send(self, payload):
        self.request.sendall(struct.pack('>BBHHBB', 0x04, 0x01, len(payload) + 8, 0, 1, 0) + payload)

    def handle(self):
        while True:
            kind, payload = self.receive()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version, then encryption NOT_SUP, so no TLS
                self.send(struct.pack('>BHHBHHB', 0, 11, 6, 1, 17, 1, 0xFF) + bytes(6) + b'\x02')
            elif kind == 0x10:  # LOGIN7: any SQL login is accepted
                ack = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('sqlserver.py') + bytes(4)
                collation = b'\x07\x05' + COLLATION + b'\x00'
                self.send(token(0xAD, ack) + token(0xE3, collation) + done(0))
            elif kind == 0x03:  # RPC
                self.send(self.server.run(payload))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def __init__(self, schema):
        super().__init__(('127.0.0.1', 1433), Handler)
        self.lock = threading.Lock()
        self.database = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
        with open(schema) as file:
            self.database.executescript(file.read())

    def run(self, payload):
        with self.lock:
            try:
                statement, parameters = parse_rpc(payload)
                return result(self.database.execute(statement, parameters))
            except (sqlite3.Error, ValueError) as exception:
                return error(str(exception))


if __name__ == '__main__':
    server = Server(sys.argv[1])
    if len(sys.argv) == 2:
        server.serve_forever()
    threading.Thread(target=server.serve_forever, daemon=True).start()
    sys.exit(subprocess.call(sys.argv[2:]))
