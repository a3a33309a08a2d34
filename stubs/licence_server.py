#!/usr/bin/env python3
"""Stand-in for the maker's licence server, which can't be had here; it is not the real one.

It listens on localhost:8765 (a.c.뢐() + a.c.뢺(): POST /licence), reads the check that
Web.CheckxApp posts ("data=computer;name;version;limit date") and always refuses it: every
answer is yesterday's date, written yyyy-MM-dd so that Convert.ToDateTime reads it in any culture.
"""
import datetime
import http.server
import sys


class Licence(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        check = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        sys.stderr.write("licence check %s: %s\n" % (self.path, check))
        answer = (datetime.date.today() - datetime.timedelta(days=1)).isoformat().encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


if __name__ == "__main__":
    http.server.HTTPServer(("localhost", 8765), Licence).serve_forever()
