#!/usr/bin/env python3
# Stand-in for the Amazon S3 service (it can't be reached here): a loopback server that takes the object
# uploads an S3 client sends (PUT /<bucket>/<key>, path-style, or a multipart upload: POST ?uploads, PUT
# ?partNumber=N&uploadId=..., POST ?uploadId=... to join the parts, DELETE ?uploadId=... to abort) and keeps each
# object as a file <root>/<bucket>/<key>. Point the AWS SDK at it with AWS_ENDPOINT_URL=http://127.0.0.1:<port>.
# Usage: s3stub.py <root> [port]   (port 0 or none: a free one; the chosen port is printed on the first line)
import os, sys, urllib.parse, uuid
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ROOT = os.path.abspath(sys.argv[1])
UPLOADS = {}   # upload id -> {part number: bytes}, until the upload is completed or aborted

def etag(data):
    return '"%x"' % (hash(data) & 0xffffffff)

def store(path, data):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)
    return etag(data)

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

    def query(self):
        return urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query, keep_blank_values=True)

    def body(self):
        if self.headers.get('Transfer-Encoding', '').lower() == 'chunked':
            body = read_aws_chunked(self.rfile)
        else:
            body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        if 'aws-chunked' in self.headers.get('Content-Encoding', '') or \
                self.headers.get('x-amz-content-sha256', '').startswith('STREAMING-'):
            import io
            body = read_aws_chunked(io.BytesIO(body))
        return body

    def do_PUT(self):
        body = self.body()
        path = self.target()
        if path is None:
            return self.reply(400, b'<Error><Code>InvalidRequest</Code></Error>')
        query = self.query()
        if 'uploadId' in query:
            parts = UPLOADS.get(query['uploadId'][0])
            if parts is None:
                return self.reply(404, b'<Error><Code>NoSuchUpload</Code></Error>')
            parts[int(query['partNumber'][0])] = body
            return self.reply(200, headers=[('ETag', etag(body))])
        self.reply(200, headers=[('ETag', store(path, body))])

    def do_POST(self):
        body = self.body()
        path = self.target()
        if path is None:
            return self.reply(400, b'<Error><Code>InvalidRequest</Code></Error>')
        bucket, key = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path).lstrip('/').split('/', 1)
        query = self.query()
        if 'uploads' in query:
            upload = uuid.uuid4().hex
            UPLOADS[upload] = {}
            return self.reply(200, ('<InitiateMultipartUploadResult><Bucket>%s</Bucket><Key>%s</Key>'
                                    '<UploadId>%s</UploadId></InitiateMultipartUploadResult>'
                                    % (escape(bucket), escape(key), upload)).encode())
        parts = UPLOADS.get(query.get('uploadId', [''])[0])
        if parts is None:
            return self.reply(404, b'<Error><Code>NoSuchUpload</Code></Error>')
        numbers = [int(e.text) for e in ET.fromstring(body).iter() if e.tag.endswith('PartNumber')]
        if not all(n in parts for n in numbers):
            return self.reply(400, b'<Error><Code>InvalidPart</Code></Error>')
        tag = store(path, b''.join(parts[n] for n in numbers))
        del UPLOADS[query['uploadId'][0]]
        self.reply(200, ('<CompleteMultipartUploadResult><Location>http://%s%s</Location><Bucket>%s</Bucket>'
                         '<Key>%s</Key><ETag>%s</ETag></CompleteMultipartUploadResult>'
                         % (escape(self.headers.get('Host', '')), escape(urllib.parse.urlsplit(self.path).path),
                            escape(bucket), escape(key), escape(tag))).encode())

    def do_DELETE(self):
        if UPLOADS.pop(self.query().get('uploadId', [''])[0], None) is None:
            return self.reply(404, b'<Error><Code>NoSuchUpload</Code></Error>')
        self.reply(204)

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
