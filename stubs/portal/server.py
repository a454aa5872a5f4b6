#!/usr/bin/env python3
"""Stand-in for the ependyseis.gr MIS portal, so that sAA63 can run here: serves the static pages
of this folder on 127.0.0.1 and prints each record that they post (an update, an insert or a
#naviImage1 click) as one JSON line on its output.
Usage: python3 server.py PORT"""
import http.server
import json
import os
import sys


class Handler(http.server.SimpleHTTPRequestHandler):
    extensions_map = {**http.server.SimpleHTTPRequestHandler.extensions_map, ".list": "text/html"}

    def do_POST(self):
        body = self.rfile.read(int(self.headers["Content-Length"]))
        print(json.dumps(json.loads(body)), flush=True)
        self.send_response(204)
        self.end_headers()

    def log_message(self, *args):
        pass


os.chdir(os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
