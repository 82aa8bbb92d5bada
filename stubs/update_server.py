#!/usr/bin/env python3
"""Stand-in for the maker's update server (http://tools.example/download/), for the version window.

An HTTP server bound to 127.0.0.1 that also takes proxy-style requests (absolute URI), so the
program reaches it unchanged with http_proxy=http://127.0.0.1:PORT (Mono's WebClient honours it).
Every answer comes from the folder it is given: GET (or HEAD) of any URL whose path ends in <name>
returns the file <folder>/<name> as it is now; anything else is 404.
The program asks for FileCompBackup/FileCompBackup_version.txt, e.g.

    version: 2.10
    file: FileCompBackup_v210.zip
    info: what changed

and then for FileCompBackup/<file>.

    python3 stubs/update_server.py PORT FOLDER
"""
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    folder = "."

    def do_GET(self, body=True):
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


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: update_server.py PORT FOLDER")
    Handler.folder = os.path.abspath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("serving %s on 127.0.0.1:%d" % (Handler.folder, server.server_address[1]), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
