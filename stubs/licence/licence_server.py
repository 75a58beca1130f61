#!/usr/bin/env python3
"""Stand-in for the licence server: a plain HTTP server on 127.0.0.1 that answers the app's
status check and always refuses activation and deactivation, saying why.

Usage: licence_server.py [port]   (default 8765)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, text):
        body = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path.endswith("/status"):
            self.answer(200, "OK")
        else:
            self.answer(404, "Not found")

    def do_POST(self):
        form = parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8"))
        email = form.get("email", [""])[0]
        if self.path.endswith("/activate"):
            self.answer(403, "The licence key entered for '%s' is not valid for this product." % email)
        elif self.path.endswith("/deactivate"):
            self.answer(403, "No activation of this licence is recorded for this machine.")
        else:
            self.answer(404, "Not found")


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
