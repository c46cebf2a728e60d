#!/usr/bin/env python3
"""Stand-in for sphDown's download service.

The real service is the maker's server and can't be had here. This is a small working replacement
on 127.0.0.1 that answers what the program's code sends, computing each reply from the request and
the data file (accounts, the bot, the VIP offer text, the version range, the free limit and each
WeChat id's submitted videos). Billing is not rebuilt: no account is paid, so videos past the free
limit stay out of reach. Report lines are printed as they come; nothing in them is decoded.

    python3 stubs/server.py [data file] [port]      (defaults: stubs/data.json, 8765)
"""
import json
import os
import secrets
import struct
import sys
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
with open(sys.argv[1] if len(sys.argv) > 1 else os.path.join(HERE, "data.json"), encoding="utf-8") as f:
    DATA = json.load(f)
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8765
TOKENS = {}  # token -> account
WXIDS = {}  # account -> saved WeChat id


def blank_png():
    def chunk(kind, body):
        return struct.pack(">I", len(body)) + kind + body + struct.pack(">I", zlib.crc32(kind + body))
    header = struct.pack(">IIBBBBB", 1, 1, 8, 6, 0, 0, 0)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", header) + chunk(b"IDAT", zlib.compress(b"\0\xff\xff\xff\0")) + chunk(b"IEND", b"")


def version(text):
    return tuple(int(part) for part in text.split("."))


def check_version(v):
    try:
        if version(v) == version(DATA["newest"]):
            return "ok,已是最新版本"
        if version(DATA["oldest"]) <= version(v) < version(DATA["newest"]):
            return "update," + DATA["newest"]
    except ValueError:
        pass
    return "forceupdate,此版本已停用，请下载新版 " + DATA["newest"]


def videos_of(wxid):
    """A WeChat id's videos in the order submitted: wait until resolved, then fillurl up to the free limit, then tolimit."""
    out, free = [], DATA["freelimit"]
    for video in sorted(DATA["videos"].get(wxid, []), key=lambda v: v["addtime"]):
        if not video["resolved"]:
            status = "wait"
        elif free > 0:
            status, free = "fillurl", free - 1
        else:
            status = "tolimit"
        out.append(dict(video, status=status))
    return out


def ready_video(video_id):
    for wxid in DATA["videos"]:
        for video in videos_of(wxid):
            if video["id"] == video_id and video["status"] == "fillurl":
                return video
    return None


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, body, content_type="text/plain; charset=utf-8", code=200):
        body = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def address(self, path):
        return "http://" + self.headers.get("Host", "127.0.0.1:%d" % PORT) + path

    def account(self):
        return TOKENS.get(self.headers.get("jwt", ""))

    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path == "/r/ReportSph/" and query.get("arg") == ["checkversion"]:
            return self.reply(check_version(query.get("v", [""])[0]))
        if url.path == "/sphgetdowninfo/":
            account = self.account()
            if account is None:
                return self.reply("wrongjwt")
            videolist = [{"id": v["id"], "title": v["title"], "addtime": v["addtime"], "status": v["status"],
                          "DownloadAddress": self.address("/video/%s.mp4" % v["id"]) if v["status"] == "fillurl" else ""}
                         for v in videos_of(WXIDS.get(account, ""))]
            showinfo = "%s 已登录，非VIP用户，免费可下载%d个视频" % (account, DATA["freelimit"])
            return self.reply(json.dumps({"userinfo": {"showinfo": showinfo}, "videolist": videolist}, ensure_ascii=False),
                              "application/json; charset=utf-8")
        if url.path == "/sphloopCheck/":
            ready = [v for v in videos_of(query.get("wxid", [""])[0]) if v["status"] == "fillurl"]
            if not ready:
                return self.reply("暂无可下载的视频^98^none^98^none")
            newest = max(ready, key=lambda v: v["addtime"])
            return self.reply("有可下载的视频：%s^98^%s^98^%s" % (newest["title"], self.address("/video/%s.mp4" % newest["id"]), newest["id"]))
        if url.path.startswith("/video/") and url.path.endswith(".mp4"):
            video = ready_video(url.path[len("/video/"):-len(".mp4")])
            if video is None:
                return self.reply("no such video", code=404)
            self.send_response(200)
            self.send_header("Content-Type", "video/mp4")
            self.send_header("Content-Length", str(video["size"]))
            self.end_headers()
            pattern = (video["id"].encode("utf-8") * 8192)[:65536]
            for start in range(0, video["size"], len(pattern)):
                self.wfile.write(pattern[:video["size"] - start])
            return None
        if url.path.startswith("/img/"):
            return self.reply(blank_png(), "image/png")
        return self.reply("not found", code=404)

    def do_POST(self):
        url = urlsplit(self.path)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        if url.path == "/r/ReportSph/":
            print("report " + body, flush=True)
            return self.reply("ok")
        try:
            request = json.loads(body)
        except ValueError:
            return self.reply("fail^请求格式不正确")
        kind = request.get("type")
        if url.path == "/sphpostdata/" and kind == "login":
            account = request.get("account")
            if account in DATA["accounts"] and DATA["accounts"][account] == request.get("password"):
                token = secrets.token_hex(16)
                TOKENS[token] = account
                return self.reply("ok^" + token)
            return self.reply("fail^账号或密码不正确")
        if url.path == "/sphpostdata/" and kind == "setwxid":
            account = TOKENS.get(request.get("jwt", ""))
            if account is None:
                return self.reply("fail")
            WXIDS[account] = request.get("wxid", "")
            return self.reply("ok")
        if url.path == "/SphArg/" and kind in ("getimginfo", "getbuyinfo"):
            if self.account() is None:
                return self.reply("请先登录")
            if kind == "getimginfo":
                return self.reply("%s^%s^%s" % (DATA["bot"]["wxid"], DATA["bot"]["nick"], self.address("/img/bot.png")))
            return self.reply("%s^%s" % (DATA["offer"], self.address("/img/pay.png")))
        return self.reply("fail^未知请求")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
    print("stand-in service on http://127.0.0.1:%d" % PORT, flush=True)
    server.serve_forever()
