#!/usr/bin/env python3
"""Stand-in for the WelsaRix dispatcher service: the SOAP endpoint of Send as the WCF client
(basicHttpBinding) posts it. It reads the whole message and each attachment from its
AttachSourcePath, records the message with what it read as <id>.json in the outbox folder and
answers the new numeric message ID; a document it cannot read gets a SOAP fault.

Usage: dispatcher_server.py [port] [outbox folder]
"""
import glob
import http.server
import json
import os
import sys
import threading
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8091
OUTBOX = sys.argv[2] if len(sys.argv) > 2 else "outbox"
ARRAYS = {"documents", "recipients", "tracking", "NotifyList"}
NIL = "{http://www.w3.org/2001/XMLSchema-instance}nil"
LOCK = threading.Lock()


def local(tag):
    return tag.rsplit("}", 1)[-1]


def convert(element):
    if local(element.tag) in ARRAYS:
        return [{local(field.tag): convert(field) for field in item} for item in element]
    if element.get(NIL) == "true":
        return None
    return element.text or ""


def envelope(body):
    return ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>%s</s:Body></s:Envelope>' % body).encode()


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body):
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        request = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length") or 0)))
        send = next(e for e in request.iter() if local(e.tag) == "Send")
        message = {local(e.tag): convert(e) for e in send}
        try:
            for document in message["documents"]:
                if document["DocType"] == "ATTACHMENT":
                    with open(document["AttachSourcePath"].replace("\\", "/"), "rb") as f:
                        document["ReadBytes"] = len(f.read())
        except OSError as e:
            fault = "<s:Fault><faultcode>s:Client</faultcode><faultstring>Cannot read document: %s</faultstring></s:Fault>"
            return self.answer(500, envelope(fault % escape(str(e))))
        with LOCK:
            os.makedirs(OUTBOX, exist_ok=True)
            ids = [int(os.path.basename(p)[:-5]) for p in glob.glob(os.path.join(OUTBOX, "*.json"))]
            message_id = max(ids, default=1000) + 1
            with open(os.path.join(OUTBOX, "%d.json" % message_id), "w") as f:
                json.dump(message, f, indent=1)
        self.answer(200, envelope('<SendResponse xmlns="http://tempuri.org/"><SendResult>%d</SendResult></SendResponse>' % message_id))


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
