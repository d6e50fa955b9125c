#!/usr/bin/env python3
"""STAND-IN for the two cloud text-to-speech services (OpenAI, Azure) and for an HTTP proxy.
  python3 stubs/tts-server/tts_server.py --port 5005                                      # TTS services
  python3 stubs/tts-server/tts_server.py --proxy --port 8888 [--upstream 127.0.0.1:5005]  # HTTP proxy
OpenAI: POST /v1/audio/speech, "Authorization: Bearer KEY", JSON {"input", "voice", "response_format": "wav"}.
Azure: POST /cognitiveservices/v1, "Ocp-Apim-Subscription-Key: KEY", "X-Microsoft-OutputFormat:
riff-<rate>-16bit-mono-pcm", SSML <speak><voice name=..>text</voice></speak>. Both answer 200 with a WAV of
the text spoken by espeak-ng (22050 Hz mono 16-bit; Azure's resampled to the asked rate); no key -> 401,
bad body -> 400, other paths -> 404. Request lines (absolute-form too) are logged to stderr.
Proxy (plain HTTP, no CONNECT): forwards absolute-form requests, logs "PROXY <method> <url> -> <status>".
.NET never sends loopback URLs through a proxy, so for a proxy test give the program a non-loopback URL
(http://tts.test:5005/v1/audio/speech) and start the proxy with --upstream 127.0.0.1:5005."""
import argparse, io, json, re, subprocess, sys, tempfile, warnings, wave
import http.client, urllib.parse
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
warnings.simplefilter("ignore", DeprecationWarning)
audioop = __import__("audioop") if sys.version_info < (3, 13) else None  # resamples Azure's formats
VOICES = set()  # espeak-ng language names, e.g. "en-us", "vi", "ja"

def espeak_lang(name):
    """'vi-VN-HoaiMyNeural' -> 'vi', 'en-US-...' -> 'en-us', 'ja-JP-...' -> 'ja'; else None (default voice)."""
    m = re.match(r"([A-Za-z]{2,3})-([A-Za-z]{2})\b", name or "")
    return next((c for c in (f"{m[1]}-{m[2]}".lower(), m[1].lower()) if c in VOICES), None) if m else None

def speak(text, lang=None, rate=None):
    """WAV bytes of text spoken by espeak-ng (the text is one argument after "--", no shell)."""
    with tempfile.NamedTemporaryFile(suffix=".wav") as tmp:
        cmd = ["espeak-ng", "-w", tmp.name] + (["-v", lang] if lang else []) + ["--", text]
        subprocess.run(cmd, check=True, capture_output=True, timeout=60)
        with wave.open(tmp.name, "rb") as w:
            (ch, width, fr, n), frames = w.getparams()[:4], w.readframes(w.getnframes())
    if rate and rate != fr and audioop:
        frames, fr = audioop.ratecv(frames, width, ch, fr, rate, None)[0], rate
    out = io.BytesIO()
    with wave.open(out, "wb") as w:
        w.setnchannels(ch); w.setsampwidth(width); w.setframerate(fr); w.writeframes(frames)
    return out.getvalue()

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"  # answers "Expect: 100-continue"; every reply has Content-Length

    def read_body(self):
        if "chunked" not in self.headers.get("Transfer-Encoding", "").lower():
            return self.rfile.read(int(self.headers.get("Content-Length") or 0))
        data, size = b"", 1
        while size:
            size = int(self.rfile.readline().split(b";")[0], 16)
            data += self.rfile.read(size + 2)[:size]
        return data

    def reply(self, code, body, ctype="application/json", extra=()):
        if isinstance(body, str):  # an error message
            body = json.dumps({"error": {"code": code, "message": body}}).encode()
        self.send_response(code)
        for k, v in [("Content-Type", ctype), ("Content-Length", str(len(body)))] + list(extra):
            self.send_header(k, v)
        self.end_headers(); self.wfile.write(body)

    def speak_reply(self, ctype, *args):
        try:
            self.reply(200, speak(*args), ctype)
        except subprocess.SubprocessError as e:
            self.reply(500, f"espeak-ng failed: {e}")

    def do_POST(self):
        body, path = self.read_body(), urllib.parse.urlsplit(self.path).path
        if path == "/v1/audio/speech":
            if not re.fullmatch(r"Bearer +\S.*", self.headers.get("Authorization", "").strip()):
                return self.reply(401, "missing API key (Authorization: Bearer KEY)")
            try:
                req = json.loads(body)
                text, voice, fmt = req["input"], req.get("voice", ""), req.get("response_format")
                assert isinstance(text, str) and text.strip() and isinstance(voice, str)
            except Exception:
                return self.reply(400, "body must be JSON with a non-empty string 'input'")
            if fmt != "wav":
                return self.reply(400, f"this stand-in makes only response_format 'wav', not {fmt!r}")
            return self.speak_reply("audio/wav", text, espeak_lang(voice))
        if path == "/cognitiveservices/v1":
            if not self.headers.get("Ocp-Apim-Subscription-Key", "").strip():
                return self.reply(401, "missing Ocp-Apim-Subscription-Key")
            fmt = self.headers.get("X-Microsoft-OutputFormat", "")
            m = re.fullmatch(r"riff-(\d+)(khz|hz)-16bit-mono-pcm", fmt.strip().lower())
            if not m:
                return self.reply(400, f"X-Microsoft-OutputFormat {fmt!r}: only riff-<rate>-16bit-mono-pcm here")
            try:
                root = ET.fromstring(body)
                voice = next(e for e in root.iter() if e.tag.rsplit("}", 1)[-1] == "voice")
                text = "".join(voice.itertext()).strip()
                assert root.tag.rsplit("}", 1)[-1] == "speak" and text
            except Exception:
                return self.reply(400, "body must be SSML <speak><voice name='...'>text</voice></speak>")
            lang = espeak_lang(voice.get("name")) or espeak_lang(root.get("{http://www.w3.org/XML/1998/namespace}lang"))
            return self.speak_reply("audio/x-wav", text, lang, int(m[1]) * (1000 if m[2] == "khz" else 1))
        self.reply(404, f"no such path: {path}")

    def do_GET(self):
        self.reply(404, f"no such path: {urllib.parse.urlsplit(self.path).path}")

class Proxy(Handler):
    upstream = None  # "host:port" every request goes to (--upstream), else the URL's own host
    HOP = {"connection", "proxy-connection", "keep-alive", "proxy-authorization", "te", "trailer", "upgrade",
           "transfer-encoding", "expect", "content-length", "server", "date"}

    def forward(self):
        url, body = urllib.parse.urlsplit(self.path), self.read_body()
        if url.scheme != "http" or not url.hostname:
            return self.reply(400, "this proxy forwards only absolute http:// URLs")
        try:
            host, port = (self.upstream or f"{url.hostname}:{url.port or 80}").rsplit(":", 1)
            conn = http.client.HTTPConnection(host, int(port), timeout=120)
            headers = {k: v for k, v in self.headers.items() if k.lower() not in self.HOP}  # Host stays
            conn.request(self.command, urllib.parse.urlunsplit(("", "", url.path or "/", url.query, "")),
                         body or None, headers)
            resp = conn.getresponse()
            extra = [(k, v) for k, v in resp.getheaders() if k.lower() not in self.HOP | {"content-type"}]
            self.reply(status := resp.status, resp.read(), resp.getheader("Content-Type", "text/plain"), extra)
        except OSError as e:
            self.reply(status := 502, f"proxy could not reach {host}:{port}: {e}")
        auth = " (with Proxy-Authorization)" if "Proxy-Authorization" in self.headers else ""
        print(f"PROXY {self.command} {self.path} -> {status}{auth}", file=sys.stderr, flush=True)

    do_GET = do_POST = forward

    def do_CONNECT(self):
        self.reply(501, "CONNECT (https) is not supported by this proxy", extra=[("Connection", "close")])

def main():
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, required=True)
    ap.add_argument("--proxy", action="store_true", help="run as a forwarding HTTP proxy instead")
    ap.add_argument("--upstream", help="proxy: send every request to this host:port (e.g. 127.0.0.1:5005)")
    a = ap.parse_args()
    Proxy.upstream = a.upstream
    out = subprocess.run(["espeak-ng", "--voices"], capture_output=True, text=True).stdout.splitlines()
    VOICES.update(line.split()[1] for line in out[1:] if len(line.split()) > 1)
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Proxy if a.proxy else Handler)
    print(f"{'proxy' if a.proxy else 'tts-server'} ready on http://127.0.0.1:{srv.server_address[1]}", flush=True)
    srv.serve_forever()

if __name__ == "__main__":
    main()
