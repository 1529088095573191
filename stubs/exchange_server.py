#!/usr/bin/env python3
"""Stand-in for the Exchange server's WebDAV access to mailbox contacts.

- POST /exchweb/bin/auth/owaauth.dll: the OWA forms login (username DOMAIN\\user, password); a
  session cookie is set only when they match a mailbox of exchange.json.
- SEARCH /exchange/<user>/: the contacts of that mailbox, answered 207 with a multistatus whose
  contact properties use the prefix "d" for urn:schemas:contacts:, as the request's SELECT and
  WHERE ("... is not null") ask. Without a valid session cookie it asks for Basic credentials.

Usage: exchange_server.py [port] [mailboxes.json]
"""
import base64
import http.server
import json
import os
import re
import secrets
import sys
import urllib.parse
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8092
MAILBOXES = json.load(open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "exchange.json")))
SESSIONS = {}


def login(username, password):
    """The mailbox key of DOMAIN\\user when the password is its own, else None."""
    for key, box in MAILBOXES.items():
        if key.lower() == username.lower() and box["password"] == password:
            return key
    return None


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body=b"", headers=()):
        self.send_response(status)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def do_POST(self):
        form = urllib.parse.parse_qs(self.body().decode())
        if self.path.lower() != "/exchweb/bin/auth/owaauth.dll":
            return self.answer(404)
        user = login(form.get("username", [""])[0], form.get("password", [""])[0])
        headers = []
        if user:
            token = secrets.token_hex(16)
            SESSIONS[token] = user
            headers.append(("Set-Cookie", "sessionid=%s; path=/" % token))
        self.answer(200, b"<html><body>Outlook Web Access</body></html>", headers + [("Content-Type", "text/html")])

    def user(self):
        cookie = re.search(r"sessionid=(\w+)", self.headers.get("Cookie", ""))
        if cookie and cookie.group(1) in SESSIONS:
            return SESSIONS[cookie.group(1)]
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic "):
            username, _, password = base64.b64decode(auth[6:]).decode().partition(":")
            return login(username, password)
        return None

    def do_SEARCH(self):
        request = self.body()
        user = self.user()
        if user is None:
            return self.answer(401, headers=[("WWW-Authenticate", 'Basic realm="exchange"')])
        mailbox = user.split("\\")[-1]
        if urllib.parse.unquote(self.path).rstrip("/").lower() != "/exchange/" + mailbox.lower():
            return self.answer(403)
        sql = ET.fromstring(request).find("{DAV:}sql").text
        select, _, where = sql.partition("WHERE")
        wanted = re.findall(r'"urn:schemas:contacts:(\w+)"', select.split("FROM")[0])
        required = re.findall(r'"urn:schemas:contacts:(\w+)"\s+is\s+not\s+null', where, re.I)
        out = ['<?xml version="1.0"?><a:multistatus xmlns:a="DAV:" xmlns:d="urn:schemas:contacts:">']
        for number, contact in enumerate(MAILBOXES[user]["contacts"], 1):
            if any(not contact.get(name) for name in required):
                continue
            props = "".join("<d:%s>%s</d:%s>" % (name, escape(contact.get(name, "")), name) for name in wanted)
            out.append('<a:response><a:href>%s%d.EML</a:href><a:propstat><a:status>HTTP/1.1 200 OK</a:status>'
                       '<a:prop>%s</a:prop></a:propstat></a:response>' % (escape(self.path), number, props))
        out.append("</a:multistatus>")
        self.answer(207, "".join(out).encode(), [("Content-Type", "text/xml")])


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
