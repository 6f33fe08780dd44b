#!/usr/bin/env python3
"""SQL Server stand-in (not SQL Server).

Speaks enough of MS-TDS 7.4 for BELLERO.Data.Connections and BELLERO.Master.TGUser
(System.Data.SqlClient) and hands the SQL itself to SQLite, one file per catalog:
  - SSRP on UDP 1434: instance TALSAREL answers with this server's TCP port,
  - PRELOGIN (no encryption), LOGIN7 (database of the login, collation Japanese_CI_AS,
    the password is not checked),
  - SQL batches and RPC sp_executesql with VarChar, Int and NVarChar parameters,
  - SET statements are accepted and ignored; SQLite errors come back as ERROR tokens.

  python3 sqlserver.py --data DIR [--port 1433] [--script CATALOG=FILE.sql ...]

A script is run against its catalog when that catalog's file is new.
"""
import argparse
import os
import socket
import sqlite3
import struct
import threading

INSTANCE = "TALSAREL"
COLLATION = struct.pack("<IB", 0x00D00411, 0)	# Japanese_CI_AS: LCID 0x0411 (code page 932)
TDS_74 = bytes([0x74, 0x00, 0x00, 0x04])
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
COMMANDS = {"SELECT": 0xC1, "INSERT": 0xC3, "DELETE": 0xC4, "UPDATE": 0xC5}


def ucs2(text):
	return text.encode("utf-16-le")


def b_varchar(text):
	return bytes([len(text)]) + ucs2(text)


def us_varchar(text):
	return struct.pack("<H", len(text)) + ucs2(text)


def token(tok, body):
	return bytes([tok]) + struct.pack("<H", len(body)) + body


def done(tok, status, command=0, count=0):
	return bytes([tok]) + struct.pack("<HHQ", status, command, count)


def split_statements(sql):
	"""';' で文を分ける (引用符の中は除く)"""
	parts, current, quoted = [], "", False
	for ch in sql:
		if ch == "'":
			quoted = not quoted
		if ch == ";" and not quoted:
			parts.append(current)
			current = ""
		else:
			current += ch
	parts.append(current)
	return [p.strip() for p in parts if p.strip()]


class Catalogs:
	"""カタログごとの SQLite ファイル (新しいときにスクリプトを流す)"""

	def __init__(self, folder, scripts):
		self.folder, self.scripts, self.lock = folder, scripts, threading.Lock()

	def open(self, name):
		with self.lock:
			path = os.path.join(self.folder, name + ".db")
			new = not os.path.exists(path)
			db = sqlite3.connect(path, timeout=5, isolation_level=None, check_same_thread=False)
			if new and name.lower() in self.scripts:
				with open(self.scripts[name.lower()], encoding="utf-8") as f:
					db.executescript(f.read())
			return db


class Session(threading.Thread):
	"""一つの TCP 接続"""

	def __init__(self, sock, catalogs):
		super().__init__(daemon=True)
		self.sock, self.catalogs, self.db, self.packet_size = sock, catalogs, None, 4096

	def read_exact(self, n):
		data = b""
		while len(data) < n:
			chunk = self.sock.recv(n - len(data))
			if not chunk:
				raise ConnectionError("closed")
			data += chunk
		return data

	def read_message(self):
		payload = b""
		while True:
			kind, status, length = struct.unpack(">BBH", self.read_exact(4))
			self.read_exact(4)
			payload += self.read_exact(length - 8)
			if status & 0x01:
				return kind, payload

	def send(self, payload):
		size = self.packet_size - 8
		chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
		for number, chunk in enumerate(chunks, 1):
			last = 0x01 if number == len(chunks) else 0x00
			self.sock.sendall(struct.pack(">BBHHBB", 0x04, last, len(chunk) + 8, 0, number % 256, 0) + chunk)

	def run(self):
		try:
			while True:
				kind, payload = self.read_message()
				if kind == 0x12:
					self.send(self.prelogin())
				elif kind == 0x10:
					self.send(self.login(payload))
				elif kind == 0x01:
					total = struct.unpack_from("<I", payload)[0]
					self.send(self.execute(payload[total:].decode("utf-16-le"), {}, False))
				elif kind == 0x03:
					self.send(self.rpc(payload))
		except (ConnectionError, OSError):
			pass
		finally:
			self.sock.close()
			if self.db is not None:
				self.db.close()

	def prelogin(self):
		options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
		head, body, offset = b"", b"", len(options) * 5 + 1
		for tok, data in options:
			head += struct.pack(">BHH", tok, offset + len(body), len(data))
			body += data
		return head + b"\xff" + body

	def login(self, payload):
		self.packet_size = struct.unpack_from("<I", payload, 8)[0] or 4096
		offset, count = struct.unpack_from("<HH", payload, 68)
		database = payload[offset:offset + count * 2].decode("utf-16-le") or "master"
		self.db = self.catalogs.open(database)
		size = str(self.packet_size)
		return (token(0xE3, b"\x01" + b_varchar(database) + b_varchar("master"))
			+ token(0xE3, b"\x07" + bytes([len(COLLATION)]) + COLLATION + b"\x00")
			+ token(0xE3, b"\x04" + b_varchar(size) + b_varchar(size))
			+ token(0xAD, b"\x01" + TDS_74 + b_varchar("Microsoft SQL Server") + bytes([15, 0, 0x07, 0xD0]))
			+ done(0xFD, 0))

	def rpc(self, payload):
		pos = struct.unpack_from("<I", payload)[0]
		length = struct.unpack_from("<H", payload, pos)[0]
		pos += 2 + (2 if length == 0xFFFF else length * 2) + 2
		values = []
		while pos < len(payload):
			count = payload[pos]
			name = payload[pos + 1:pos + 1 + count * 2].decode("utf-16-le")
			pos += 1 + count * 2 + 1
			value, pos = self.read_value(payload, pos)
			values.append((name, value))
		params = {name.lstrip("@"): value for name, value in values[2:]}
		return self.execute(values[0][1], params, True)

	def read_value(self, data, pos):
		kind = data[pos]
		if kind == 0x26:	# INTN
			count = data[pos + 2]
			value = int.from_bytes(data[pos + 3:pos + 3 + count], "little", signed=True) if count else None
			return value, pos + 3 + count
		if kind in (0xA7, 0xE7):	# BIGVARCHAR / NVARCHAR
			pos += 8
			encoding = "cp932" if kind == 0xA7 else "utf-16-le"
			count = struct.unpack_from("<H", data, pos)[0]
			if count == 0xFFFF:
				return None, pos + 2
			return data[pos + 2:pos + 2 + count].decode(encoding), pos + 2 + count
		raise ValueError("unsupported parameter type 0x%02X" % kind)

	def execute(self, sql, params, inproc):
		out = b""
		tok = 0xFF if inproc else 0xFD
		statements = split_statements(sql)
		for number, statement in enumerate(statements, 1):
			more = DONE_MORE if inproc or number < len(statements) else 0
			if statement.split(None, 1)[0].upper() == "SET":
				out += done(tok, more)
				continue
			try:
				cursor = self.db.execute(statement, params)
				if cursor.description is not None:
					rows = cursor.fetchall()
					out += self.result_set(cursor.description, rows) + done(tok, more | DONE_COUNT, COMMANDS["SELECT"], len(rows))
				else:
					command = COMMANDS.get(statement.split(None, 1)[0].upper(), 0)
					out += done(tok, more | DONE_COUNT, command, max(cursor.rowcount, 0))
			except sqlite3.Error as e:
				number = 2627 if "UNIQUE constraint" in str(e) else 50000
				out += token(0xAA, struct.pack("<IBB", number, 1, 16) + us_varchar(str(e))
					+ b_varchar(INSTANCE) + b_varchar("") + struct.pack("<I", 1))
				out += done(tok, (DONE_MORE if inproc else 0) | DONE_ERROR)
				break
		if inproc:
			out += b"\x79" + struct.pack("<i", 0) + done(0xFE, 0)
		return out

	def result_set(self, description, rows):
		integer = []
		for i in range(len(description)):
			values = [row[i] for row in rows if row[i] is not None]
			wide = any(abs(v) >= 2 ** 31 for v in values if isinstance(v, int))
			integer.append((8 if wide else 4) if values and all(isinstance(v, int) for v in values) else 0)
		out = b"\x81" + struct.pack("<H", len(description))
		for column, is_int in zip(description, integer):
			kind = bytes([0x26, is_int]) if is_int else b"\xe7" + struct.pack("<H", 8000) + COLLATION
			out += struct.pack("<IH", 0, 0x0001) + kind + b_varchar(column[0])
		for row in rows:
			out += b"\xd1"
			for value, is_int in zip(row, integer):
				if value is None:
					out += b"\x00" if is_int else b"\xff\xff"
				elif is_int:
					out += bytes([is_int]) + value.to_bytes(is_int, "little", signed=True)
				else:
					text = ucs2(str(value))
					out += struct.pack("<H", len(text)) + text
		return out


def serve_ssrp(port):
	"""SQL Server Browser (UDP 1434): インスタンス名から TCP ポートを答える"""
	def answer(sock):
		while True:
			data, peer = sock.recvfrom(1024)
			name = data[1:].split(b"\x00")[0].decode("ascii", "replace").upper()
			if data[:1] == b"\x04" and name == INSTANCE:
				text = ("ServerName;%s;InstanceName;%s;IsClustered;No;Version;15.0.2000.5;tcp;%d;;"
					% (socket.gethostname(), INSTANCE, port)).encode("ascii")
				sock.sendto(b"\x05" + struct.pack("<H", len(text)) + text, peer)
	for family, host in ((socket.AF_INET, "127.0.0.1"), (socket.AF_INET6, "::1")):
		try:
			sock = socket.socket(family, socket.SOCK_DGRAM)
			sock.bind((host, 1434))
		except OSError:
			if family == socket.AF_INET:
				raise
			continue
		threading.Thread(target=answer, args=(sock,), daemon=True).start()


def main():
	parser = argparse.ArgumentParser(description="SQL Server stand-in over SQLite")
	parser.add_argument("--data", required=True, help="folder of the SQLite files, one per catalog")
	parser.add_argument("--port", type=int, default=1433, help="TCP port of instance TALSAREL")
	parser.add_argument("--script", action="append", default=[], help="CATALOG=FILE.sql, run when the catalog is new")
	args = parser.parse_args()
	os.makedirs(args.data, exist_ok=True)
	scripts = dict((k.lower(), v) for k, v in (s.split("=", 1) for s in args.script))
	catalogs = Catalogs(args.data, scripts)

	listeners = []
	for family, host in ((socket.AF_INET, "127.0.0.1"), (socket.AF_INET6, "::1")):
		try:
			sock = socket.socket(family, socket.SOCK_STREAM)
			sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
			sock.bind((host, args.port))
			sock.listen(16)
			listeners.append(sock)
		except OSError:
			if family == socket.AF_INET:
				raise
	serve_ssrp(args.port)
	print("SQL Server stand-in: instance %s on port %d, data in %s" % (INSTANCE, args.port, args.data), flush=True)

	def accept(sock):
		while True:
			conn, _ = sock.accept()
			Session(conn, catalogs).start()
	for sock in listeners[1:]:
		threading.Thread(target=accept, args=(sock,), daemon=True).start()
	accept(listeners[0])


if __name__ == "__main__":
	main()
