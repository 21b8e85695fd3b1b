# Stand-in for SQL Server, not the real one: speaks the part of TDS 7.4 that Mono's SqlClient uses
# for the news pages on 127.0.0.1:1433 and runs each statement on a SQLite database file.
# Usage: python3 stubs/sqlserver.py news.db
import re, socketserver, sqlite3, struct, sys

COLLATION = b'\x09\x04\xd0\x00\x34'


def text(s, size='B'):
    b = s.encode('utf-16le')
    return struct.pack('<' + size, len(b) // 2) + b


def done(status=0x10, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        self.db = sqlite3.connect(sys.argv[1])
        while True:
            data = b''
            while True:
                head = self.rfile.read(8)
                if len(head) < 8:
                    return
                kind, status, length = struct.unpack('>BBH', head[:4])
                data += self.rfile.read(length - 8)
                if status & 1:
                    break
            if kind == 0x12:
                self.send(struct.pack('>BHHBHHB', 0, 11, 6, 1, 17, 1, 0xFF) + bytes(6) + b'\x02')
            elif kind == 0x10:
                ack = b'\x01\x74\x00\x00\x04' + text('stub') + b'\x0e\x00\x00\x00'
                self.send(b'\xe3\x08\x00\x07\x05' + COLLATION + b'\x00'
                          + b'\xad' + struct.pack('<H', len(ack)) + ack + done(0))
            elif kind == 1:
                self.send(self.run(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16le'), {}))
            elif kind == 3:
                p, values = struct.unpack('<I', data[:4])[0] + 6, []
                while p < len(data):
                    n = data[p]
                    name = data[p + 1:p + 1 + 2 * n].decode('utf-16le')
                    p += 2 * n + 10
                    size = struct.unpack('<H', data[p:p + 2])[0]
                    value = None if size == 0xFFFF else data[p + 2:p + 2 + size].decode('utf-16le')
                    values.append((name[1:], value))
                    p += 2 + size % 0xFFFF
                self.send(self.run(values[0][1], dict(values[2:])))

    def run(self, sql, params):
        sql = re.sub(r'(?is)^\s*select\s+top\s+(\d+)\s+(.*)', r'select \2 limit \1', sql)
        try:
            cursor = self.db.execute(sql, params)
        except sqlite3.Error as e:
            error = struct.pack('<IBB', 50000, 1, 16) + text(str(e), 'H') + text('') + text('') + bytes(4)
            return b'\xaa' + struct.pack('<H', len(error)) + error + done(0x02)
        reply = b'\x81' + struct.pack('<H', len(cursor.description))
        for column in cursor.description:
            reply += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + COLLATION + text(column[0])
        rows = cursor.fetchall()
        for row in rows:
            reply += b'\xd1'
            for value in row:
                b = b'' if value is None else str(value).encode('utf-16le')
                reply += struct.pack('<H', 0xFFFF if value is None else len(b)) + b
        return reply + done(count=len(rows))

    def send(self, data):
        for i in range(0, len(data), 4088):
            part = data[i:i + 4088]
            self.wfile.write(struct.pack('>BBHHBB', 4, i + 4088 >= len(data), len(part) + 8, 0, 1, 0) + part)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
