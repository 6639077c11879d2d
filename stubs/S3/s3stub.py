#!/usr/bin/env python3
# Stand-in for the Amazon S3 service (it can't be reached here): a loopback server that takes the object
# uploads an S3 client sends (PUT /<bucket>/<key>, path-style) and keeps each object as a file
# <root>/<bucket>/<key>. Point the AWS SDK at it with AWS_ENDPOINT_URL=http://127.0.0.1:<port>.
# Usage: s3stub.py <root> [port]   (port 0 or none: a free one; the chosen port is printed on the first line)
import os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ROOT = os.path.abspath(sys.argv[1])

def read_aws_chunked(stream):
    # aws-chunked body: "<hex size>[;chunk-signature=...]\r\n<data>\r\n" ... "0...\r\n", then optional trailers.
    data = b''
    while True:
        size = int(stream.readline().split(b';')[0].strip(), 16)
        if size == 0:
            while stream.readline().strip():
                pass
            return data
        data += stream.read(size)
        stream.readline()

class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def target(self):
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path).lstrip('/')
        full = os.path.abspath(os.path.join(ROOT, path))
        return full if full.startswith(ROOT + os.sep) and '/' in path else None

    def reply(self, code, body=b'', headers=()):
        self.send_response(code)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_PUT(self):
        if self.headers.get('Transfer-Encoding', '').lower() == 'chunked':
            body = read_aws_chunked(self.rfile)
        else:
            body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        if 'aws-chunked' in self.headers.get('Content-Encoding', '') or \
                self.headers.get('x-amz-content-sha256', '').startswith('STREAMING-'):
            import io
            body = read_aws_chunked(io.BytesIO(body))
        path = self.target()
        if path is None:
            return self.reply(400, b'<Error><Code>InvalidRequest</Code></Error>')
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, 'wb') as f:
            f.write(body)
        self.reply(200, headers=[('ETag', '"%x"' % (hash(body) & 0xffffffff))])

    def do_GET(self):
        path = self.target()
        if path is None or not os.path.isfile(path):
            return self.reply(404, b'<Error><Code>NoSuchKey</Code></Error>')
        with open(path, 'rb') as f:
            self.reply(200, f.read())

    def log_message(self, fmt, *args):
        sys.stderr.write(fmt % args + '\n')

server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 0), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
