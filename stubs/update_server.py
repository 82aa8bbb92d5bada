#!/usr/bin/env python3
"""Stand-in for the maker's update server (https://tools.example/download/), for the version window.

An HTTP proxy bound to 127.0.0.1, so the program reaches it unchanged with
http_proxy=http://127.0.0.1:PORT (Mono's WebClient honours it): the CONNECT that an https:// URL
asks for gets 200, and the tunnel is then served over TLS with a certificate for tools.example,
made with the openssl command in CERTDIR (tools.example.pem, tools.example.key) when not there yet.
The program's user must trust that certificate: cert-sync --user CERTDIR/tools.example.pem.
Every answer comes from the folder it is given: inside the tunnel, GET (or HEAD) of any URL whose
path ends in <name> returns the file <folder>/<name> as it is now; anything else is 404, and a
plain-HTTP request is 403.
The program asks for FileCompBackup/FileCompBackup_version.txt, e.g.

    version: 2.10
    file: FileCompBackup_v210.zip
    info: what changed

and then for FileCompBackup/<file>.

    python3 stubs/update_server.py PORT FOLDER CERTDIR
"""
import os
import ssl
import subprocess
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    folder = "."
    context = None  # TLS server context with the certificate for tools.example
    tunnel = False

    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.close_connection = True
        with self.context.wrap_socket(self.connection, server_side=True) as conn:
            TunnelHandler(conn, self.client_address, self.server)

    def do_GET(self, body=True):
        if not self.tunnel:
            self.send_error(403, "HTTPS only")
            return
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        name = path.rsplit("/", 1)[-1]
        file = os.path.join(self.folder, name)
        if not name or name in (".", "..") or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if body:
            self.wfile.write(data)

    def do_HEAD(self):
        self.do_GET(False)


class TunnelHandler(Handler):
    tunnel = True


def main():
    if len(sys.argv) != 4:
        sys.exit("usage: update_server.py PORT FOLDER CERTDIR")
    Handler.folder = os.path.abspath(sys.argv[2])
    os.makedirs(sys.argv[3], exist_ok=True)
    cert = os.path.join(sys.argv[3], "tools.example.pem")
    key = os.path.join(sys.argv[3], "tools.example.key")
    if not (os.path.isfile(cert) and os.path.isfile(key)):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                        "-subj", "/CN=tools.example", "-addext", "subjectAltName=DNS:tools.example",
                        "-keyout", key, "-out", cert], check=True, stderr=subprocess.DEVNULL)
    Handler.context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    Handler.context.load_cert_chain(cert, key)
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("serving %s on 127.0.0.1:%d" % (Handler.folder, server.server_address[1]), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
