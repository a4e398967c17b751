# Stand-in for the cloud storage server that ServerHelper's LDServerApi talks to (console, content,
# certification and delivery hosts in one), written from the requests LDServerApi makes. Python 3
# standard library only. Accounts come from a JSON file (accounts.json beside this script); uploaded
# blocks, files and the folder tree are kept in the data folder it is given; the version file and
# update files are served from a folder of plain files (www/ beside this script).
#
#   python3 stubs/cloudserver/cloudserver.py [--host 127.0.0.1] [--port 80] [--data DIR]
#                                            [--accounts FILE] [--www DIR]
import argparse
import hashlib
import json
import os
import re
import secrets
import shutil
import sys
import tempfile
import threading
import uuid
from datetime import date, datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import quote, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
SESSION_COOKIE = "X-EVRITRA-SESS-ID"
# 1x1 transparent GIF answered to the usage statistics request (st.gif)
PIXEL = bytes.fromhex("47494638396101000100800000000000ffffff21f90401000000002c00000000010001000002024401003b")


class ApiError(Exception):
    def __init__(self, status, code, message, **extra):
        Exception.__init__(self, message)
        self.status, self.code, self.message, self.extra = status, code, message, extra


def norm_path(path):
    """'//a/b/' -> '/a/b'; the root is '/'."""
    parts = [p for p in path.split("/") if p not in ("", ".")]
    if ".." in parts:
        raise ApiError(400, "invalid_path", "invalid path: " + path)
    return "/" + "/".join(parts)


def parent_of(path):
    return norm_path(path.rsplit("/", 1)[0]) if path != "/" else "/"


def parse_form(body):
    """The client joins fields with '&' and encodes only paths (percent-encoded with raw spaces) and
    the sign-in's user name and password (spaces as %20); repeated keys (hashes[]) give lists. Values
    are unquoted without '+'."""
    form = {}
    text = body.decode("utf-8", "replace")
    for piece in text.split("&"):
        if not piece:
            continue
        key, _, value = piece.partition("=")
        form.setdefault(unquote(key), []).append(unquote(value))
    return form


def first(form, key, default=""):
    return form.get(key, [default])[0]


class Store:
    """Users, sessions, the folder tree per user, uploads and deliveries; state.json in the data
    folder keeps tree, deliveries and counters across restarts, blocks/ and files/ the bytes."""

    def __init__(self, data_dir, accounts_file):
        self.lock = threading.RLock()
        self.data = data_dir
        self.blocks = os.path.join(data_dir, "blocks")
        self.files = os.path.join(data_dir, "files")
        os.makedirs(self.blocks, exist_ok=True)
        os.makedirs(self.files, exist_ok=True)
        with open(accounts_file, encoding="utf-8") as f:
            self.users = json.load(f)["users"]
        self.sessions = {}   # sid -> uid
        self.uploads = {}    # upload_id -> {"uid", "hashes"}
        self.state_file = os.path.join(data_dir, "state.json")
        if os.path.exists(self.state_file):
            with open(self.state_file, encoding="utf-8") as f:
                self.state = json.load(f)
        else:
            self.state = {"next_neid": 1, "trees": {}, "deliveries": {}}
        for user in self.users:
            self.tree(user)

    def save(self):
        tmp = self.state_file + ".tmp"
        with open(tmp, "w", encoding="utf-8") as f:
            json.dump(self.state, f)
        os.replace(tmp, self.state_file)

    def new_neid(self):
        neid = self.state["next_neid"]
        self.state["next_neid"] = neid + 1
        return str(neid)

    # accounts and sessions
    def find_user(self, name):
        """name is an e-mail address, a mobile number, a user name or 'email:'/'mobile:' slug."""
        kind, _, value = name.partition(":")
        if kind not in ("email", "mobile"):
            value = name
        for user in self.users:
            if value and value.lower() in (str(user.get("email", "")).lower(), str(user.get("mobile", "")), str(user.get("name", "")).lower()):
                return user
        return None

    def login(self, name, password):
        user = self.find_user(name)
        if user is None or password != user["password"]:
            raise ApiError(401, "invalid_credentials", "用户名或密码错误")
        sid = secrets.token_hex(16)  # hex: never contains '='
        with self.lock:
            self.sessions[sid] = user["uid"]
        return user, sid

    def user_of(self, sid):
        uid = self.sessions.get(sid)
        for user in self.users:
            if user["uid"] == uid:
                return user
        return None

    # folder tree
    def tree(self, user):
        trees = self.state["trees"]
        key = str(user["uid"])
        if key not in trees:
            trees[key] = {"/": {"neid": self.new_neid(), "is_dir": True, "bytes": 0, "mtime": now(), "path_type": "self"}}
        return trees[key]

    def used(self, user):
        return sum(e["bytes"] for e in self.tree(user).values() if not e["is_dir"])

    def entry(self, user, path):
        e = self.tree(user).get(path)
        if e is None:
            raise ApiError(404, "file_not_found", "文件或文件夹不存在: " + path)
        return e

    def make_dirs(self, user, path, path_type):
        tree = self.tree(user)
        created = None
        walk = "/"
        for part in [p for p in path.split("/") if p]:
            walk = norm_path(walk + "/" + part)
            e = tree.get(walk)
            if e is None:
                e = tree[walk] = {"neid": self.new_neid(), "is_dir": True, "bytes": 0, "mtime": now(), "path_type": path_type}
                created = walk
            elif not e["is_dir"]:
                raise ApiError(409, "file_exists", "同名文件已存在: " + walk)
        return created

    def children(self, user, path):
        prefix = path.rstrip("/") + "/"
        return {p: e for p, e in self.tree(user).items() if p != path and p.startswith(prefix)}

    def find_neid(self, neid):
        for uid, tree in self.state["trees"].items():
            for path, e in tree.items():
                if e["neid"] == neid:
                    return uid, path, e
        return None, None, None


def now():
    return datetime.now().strftime("%Y-%m-%d %H:%M:%S")


def meta(path, e, **more):
    d = {"path": path, "neid": e["neid"], "is_dir": e["is_dir"], "bytes": e["bytes"], "size": human(e["bytes"]),
         "modified": e["mtime"], "path_type": e.get("path_type", "self"), "rev": e["neid"] + "-" + str(e["bytes"])}
    d.update(more)
    return d


def human(n):
    for unit in ("bytes", "KB", "MB", "GB"):
        if n < 1024 or unit == "GB":
            return ("%d %s" % (n, unit)) if unit == "bytes" else ("%.1f %s" % (n, unit))
        n /= 1024.0


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    server_version = "CloudStandIn/1.0"
    store = None
    www = None

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.log_date_time_string(), fmt % args))

    # plumbing
    def base_url(self):
        return "http://" + (self.headers.get("Host") or "%s:%d" % self.server.server_address[:2])

    def cookies(self):
        jar = {}
        for header in self.headers.get_all("Cookie") or []:
            for piece in header.split(";"):
                name, _, value = piece.strip().partition("=")
                if name:
                    jar[name] = value
        return jar

    def session_user(self):
        user = self.store.user_of(self.cookies().get(SESSION_COOKIE, ""))
        if user is None:
            raise ApiError(401, "unauthorized", "请先登录")
        return user

    def read_body(self):
        length = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(length) if length > 0 else b""

    def send(self, status, body, ctype="application/json; charset=utf-8", headers=()):
        if isinstance(body, (dict, list)):
            body = json.dumps(body, ensure_ascii=False).encode("utf-8")
        elif isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def session_header(self, sid):
        return ("Set-Cookie", "%s=%s; Path=/; HttpOnly" % (SESSION_COOKIE, sid))

    def do_GET(self):
        self.dispatch("GET")

    def do_HEAD(self):
        self.dispatch("GET")

    def do_POST(self):
        self.dispatch("POST")

    def dispatch(self, method):
        url = urlsplit(self.path)
        # "//index/api_login/..." (certification host + "/index") and "v2/metadata//dir" carry doubled slashes
        path = re.sub("/{2,}", "/", unquote(url.path))
        query = {}
        for piece in url.query.split("&"):
            if piece:
                key, _, value = piece.partition("=")
                query[unquote(key)] = unquote(value)
        body = self.read_body() if method == "POST" else b""
        try:
            for route_method, prefix, handler in ROUTES:
                if method == route_method and (path == prefix or (prefix.endswith("/") and path.startswith(prefix))):
                    rest = path[len(prefix):] if prefix.endswith("/") else ""
                    with self.store.lock:
                        return handler(self, rest, query, body)
            if method == "GET":
                return self.static(path)
            raise ApiError(404, "api_not_found", "no such request: %s %s" % (method, url.path))
        except ApiError as err:
            reply = {"type": "error", "state": err.status, "code": err.code, "message": err.message,
                     "request_id": uuid.uuid4().hex}
            reply.update(err.extra)
            self.send(err.status, reply)
        except (BrokenPipeError, ConnectionResetError):
            pass
        except Exception as err:
            self.log_error("%s %s failed: %r", method, url.path, err)
            self.send(500, {"type": "error", "state": 500, "code": "server_error", "message": str(err),
                            "request_id": uuid.uuid4().hex})

    # sign-in
    def user_login(self, rest, query, body):
        form = parse_form(body)
        user, sid = self.store.login(first(form, "user_slug"), first(form, "password"))
        self.send(200, {"user_id": user["user_id"], "uid": user["uid"], "account_id": user["account_id"],
                        "email": user["email"], "user_name": user.get("name", "")},
                  headers=[self.session_header(sid)])

    def oauth_callback(self, rest, query, body):
        form = parse_form(body)
        try:
            user, sid = self.store.login(first(form, "username"), first(form, "password"))
        except ApiError as err:
            return self.send(401, {"code": err.code, "message": err.message, "host": "", "httpType": ""})
        self.send(200, {"code": "", "message": "", "host": self.headers.get("Host", ""), "httpType": "http"},
                  headers=[self.session_header(sid)])

    def api_login(self, rest, query, body):
        sid = rest.strip("/")
        user = self.store.user_of(sid)
        if user is None:
            return self.send(401, "<html><body>登录已失效</body></html>", "text/html; charset=utf-8")
        self.send(200, "<html><body>%s 已登录</body></html>" % user["email"], "text/html; charset=utf-8",
                  headers=[self.session_header(sid)])

    # account
    def account_info(self, rest, query, body):
        user = self.session_user()
        self.send(200, {"account_id": user["account_id"], "company": user.get("company", ""),
                        "user_count": sum(1 for u in self.store.users if u["account_id"] == user["account_id"])})

    def user_info(self, rest, query, body):
        user = self.session_user()
        self.send(200, {"user_id": user["user_id"], "uid": user["uid"], "account_id": user["account_id"],
                        "email": user["email"], "mobile": user.get("mobile", ""), "user_name": user.get("name", ""),
                        "used": self.store.used(user), "quota": user["quota"], "company": user.get("company", "")})

    def account_funs(self, rest, query, body):
        user = self.session_user()
        self.send(200, {"disable_personal_space": "true" if user.get("disable_personal_space") else "false"})

    def config_get(self, rest, query, body):
        user = self.session_user()
        self.send(200, {"config_type": int(query.get("config_type") or 0),
                        "config": user.get("link_config", {}) if query.get("config_type") == "1" else {}})

    def region_get(self, rest, query, body):
        self.session_user()
        # the content host is this server itself, under the name the client reached it by
        self.send(200, {"protocol": "http:", "domain": "//" + self.base_url()[len("http://"):]})

    # folders
    def metadata(self, rest, query, body):
        user = self.session_user()
        path = rest[len("databox"):] if rest.startswith("databox") else rest
        path = norm_path(path)
        e = self.store.entry(user, path)
        if not e["is_dir"]:
            return self.send(200, meta(path, e))
        kids = [(p, c) for p, c in self.store.children(user, path).items() if parent_of(p) == path]
        kind = query.get("content_type", "")
        if kind in ("dir", "folder"):
            kids = [k for k in kids if k[1]["is_dir"]]
        elif kind == "file":
            kids = [k for k in kids if not k[1]["is_dir"]]
        key = {"name": lambda k: k[0].rsplit("/", 1)[-1].lower(), "size": lambda k: k[1]["bytes"],
               "mtime": lambda k: k[1]["mtime"]}.get(query.get("orderby", "name"), lambda k: k[0].lower())
        kids.sort(key=key, reverse=query.get("sort") == "desc")
        offset, limit = int(query.get("offset") or 0), int(query.get("limit") or 1000)
        page = kids[offset:offset + limit]
        self.send(200, meta(path, e, content=[meta(p, c) for p, c in page], total=len(kids)))

    def bookmark_list(self, rest, query, body):
        user = self.session_user()
        tree = self.store.tree(user)
        marks = [meta(p, tree[p]) for p in map(norm_path, user.get("bookmarks", [])) if p in tree]
        offset, limit = int(query.get("offset") or 0), int(query.get("limit") or 1000)
        self.send(200, {"bookmarks": marks[offset:offset + limit], "total": len(marks)})

    def create_folder(self, rest, query, body):
        user = self.session_user()
        path = norm_path(rest[len("databox"):] if rest.startswith("databox") else rest)
        if path in self.store.tree(user):
            raise ApiError(409, "folder_exists", "文件夹已存在: " + path)
        self.store.make_dirs(user, path, query.get("path_type", "self"))
        self.store.save()
        self.send(200, meta(path, self.store.tree(user)[path]))

    def move(self, rest, query, body):
        user = self.session_user()
        form = parse_form(body)
        src, dst = norm_path(first(form, "from_path")), norm_path(first(form, "to_path"))
        tree = self.store.tree(user)
        e = self.store.entry(user, src)
        if src == "/" or dst == src or dst.startswith(src + "/"):
            raise ApiError(400, "invalid_path", "不能移动到自身")
        if dst in tree:
            if first(form, "overwrite") != "true":
                raise ApiError(409, "file_exists", "目标已存在: " + dst)
            self.delete_tree(user, dst)
        self.store.make_dirs(user, parent_of(dst), first(form, "to_path_type", "self"))
        for p in [src] + sorted(self.store.children(user, src)):
            tree[dst + p[len(src):]] = tree.pop(p)
        e["mtime"] = now()
        self.store.save()
        self.send(200, meta(dst, e))

    def delete_tree(self, user, path):
        tree = self.store.tree(user)
        for p in [path] + list(self.store.children(user, path)):
            e = tree.pop(p)
            if not e["is_dir"]:
                try:
                    os.remove(os.path.join(self.store.files, e["neid"]))
                except FileNotFoundError:
                    pass

    def delete(self, rest, query, body):
        user = self.session_user()
        path = norm_path(rest[len("databox"):] if rest.startswith("databox") else rest)
        e = self.store.entry(user, path)
        if path == "/":
            raise ApiError(400, "invalid_path", "不能删除根目录")
        self.delete_tree(user, path)
        self.store.save()
        self.send(200, meta(path, e, is_deleted=True))

    # quota and upload
    def auth_upload(self, rest, query, body):
        user = self.session_user()
        try:
            size = int(query.get("bytes", ""))
        except ValueError:
            raise ApiError(400, "invalid_bytes", "bytes 参数错误")
        free = user["quota"] - self.store.used(user)
        if size > free:
            raise ApiError(403, "quota_exceeded", "空间不足，剩余 %d 字节" % max(free, 0))
        self.send(200, {"result": "success", "free": free})

    def commit(self, rest, query, body):
        user = self.session_user()
        form = parse_form(body)
        hashes = [h.lower() for h in form.get("hashes[]", [])]
        if first(form, "is_file_commit") != "true":
            # hash check: which blocks does the client still have to send?
            needed = [h for h in hashes if not os.path.exists(os.path.join(self.store.blocks, h))]
            upload_id = uuid.uuid4().hex if needed else ""
            if needed:
                self.store.uploads[upload_id] = {"uid": user["uid"], "hashes": set(needed)}
            return self.send(200, {"upload_id": upload_id, "needed_block": needed})
        path = norm_path(rest[len("databox"):] if rest.startswith("databox") else rest)
        if path == "/":
            raise ApiError(400, "invalid_path", "缺少文件名")
        missing = [h for h in hashes if not os.path.exists(os.path.join(self.store.blocks, h))]
        if missing:
            raise ApiError(400, "block_missing", "缺少文件块", needed_block=missing)
        size = sum(os.path.getsize(os.path.join(self.store.blocks, h)) for h in hashes)
        if first(form, "bytes") != str(size):
            raise ApiError(400, "size_mismatch", "文件大小不符: %s != %d" % (first(form, "bytes"), size))
        tree = self.store.tree(user)
        old = tree.get(path)
        if old is not None and (old["is_dir"] or first(form, "overwrite") != "true"):
            raise ApiError(409, "file_exists", "文件已存在: " + path)
        if self.store.used(user) - (old["bytes"] if old else 0) + size > user["quota"]:
            raise ApiError(403, "quota_exceeded", "空间不足")
        path_type = first(form, "path_type", "self")
        self.store.make_dirs(user, parent_of(path), path_type)
        neid = old["neid"] if old else self.store.new_neid()
        tmp = os.path.join(self.store.files, neid + ".part")
        with open(tmp, "wb") as out:
            for h in hashes:
                with open(os.path.join(self.store.blocks, h), "rb") as block:
                    shutil.copyfileobj(block, out)
        os.replace(tmp, os.path.join(self.store.files, neid))
        e = tree[path] = {"neid": neid, "is_dir": False, "bytes": size, "mtime": now(), "path_type": path_type}
        self.store.save()
        self.send(200, {"metadata": meta(path, e, result="success")})

    def chunked_upload(self, rest, query, body):
        user = self.session_user()
        upload = self.store.uploads.get(query.get("upload_id", ""))
        block_hash = query.get("hash", "").lower()
        if upload is None or upload["uid"] != user["uid"]:
            raise ApiError(400, "invalid_upload_id", "upload_id 无效")
        if block_hash not in upload["hashes"]:
            raise ApiError(400, "block_not_needed", "该文件块不属于此次上传: " + block_hash)
        if query.get("offset", "0") != "0":
            raise ApiError(400, "invalid_offset", "只支持整块上传")
        if hashlib.sha256(body).hexdigest() != block_hash:
            raise ApiError(400, "hash_mismatch", "文件块校验失败")
        tmp = os.path.join(self.store.blocks, block_hash + ".part")
        with open(tmp, "wb") as f:
            f.write(body)
        os.replace(tmp, os.path.join(self.store.blocks, block_hash))
        upload["hashes"].discard(block_hash)
        if not upload["hashes"]:
            del self.store.uploads[query["upload_id"]]
        self.send(200, {"status": "success", "hash": block_hash, "upload_id": query["upload_id"]})

    # share links
    def delivery_create(self, rest, query, body):
        user = self.session_user()
        form = parse_form(body)
        neid = first(form, "neid")
        uid, path, e = self.store.find_neid(neid) if neid else (None, None, None)
        if e is None or uid != str(user["uid"]) or path == "/":
            raise ApiError(404, "file_not_found", "文件不存在: neid=" + neid)
        expiration = first(form, "expiration")
        if expiration:
            try:
                date.fromisoformat(expiration)
            except ValueError:
                raise ApiError(400, "invalid_expiration", "有效期格式错误")
        code = secrets.token_hex(6)
        password = first(form, "password")
        d = self.store.state["deliveries"][code] = {
            "neid": neid, "uid": uid, "mode": first(form, "mode", "r"), "password": password,
            "description": first(form, "description"), "expiration": expiration,
            "staff_only": first(form, "staff_only") == "1", "ctime": now(), "path_type": first(form, "path_type", "self")}
        self.store.save()
        self.send(200, self.delivery_json(code, d, path))

    def delivery_json(self, code, d, path):
        return {"code": code, "url": self.base_url() + "/delivery/" + code, "has_password": bool(d["password"]),
                "password": d["password"], "description": d["description"], "mode": d["mode"],
                "expiration": d["expiration"] + " 23:59:59" if d["expiration"] else "-1", "delivery_expired": self.expired(d), "path": path,
                "root": "databox", "type": "delivery", "counter_download": 0, "counter_preview": 0,
                "counter_upload": 0, "security": 1, "approval": 0, "staff_only": d["staff_only"]}

    def expired(self, d):
        return bool(d["expiration"]) and date.fromisoformat(d["expiration"]) < date.today()

    def open_delivery(self, code, password):
        d = self.store.state["deliveries"].get(code)
        if d is None:
            raise ApiError(404, "delivery_not_found", "外链不存在")
        if self.expired(d):
            raise ApiError(403, "delivery_expired", "外链已过期")
        if d["password"] and password != d["password"]:
            raise ApiError(403, "delivery_password_error", "外链密码错误")
        uid, path, e = self.store.find_neid(d["neid"])
        if e is None:
            raise ApiError(404, "file_not_found", "外链文件已删除")
        return d, uid, path, e

    def delivery_metadata(self, rest, query, body):
        code = rest.strip("/")
        password = query.get("password", "")
        d, uid, path, e = self.open_delivery(code, password)
        suffix = "?password=" + password if password else ""
        link = self.base_url() + "/download/" + code
        reply = {"delivery_code": code, "path": path, "is_dir": e["is_dir"], "bytes": e["bytes"],
                 "download_url": link + "/" + quote(path.rsplit("/", 1)[-1]) + suffix,
                 "preview_url": self.base_url() + "/delivery/" + code + suffix}
        if e["is_dir"]:
            user = next(u for u in self.store.users if str(u["uid"]) == uid)
            reply["download_url"] = self.base_url() + "/delivery/" + code + suffix
            reply["content"] = [{"path": p, "is_dir": c["is_dir"], "bytes": c["bytes"],
                                 "download_url": link + quote(p[len(path):]) + suffix}
                                for p, c in sorted(self.store.children(user, path).items()) if not c["is_dir"]]
        self.send(200, reply)

    def download(self, rest, query, body):
        code, _, inner = rest.partition("/")
        d, uid, path, e = self.open_delivery(code, query.get("password", ""))
        if e["is_dir"]:
            user = next(u for u in self.store.users if str(u["uid"]) == uid)
            target = norm_path(path + "/" + inner)
            e = self.store.tree(user).get(target)
            if e is None or e["is_dir"]:
                raise ApiError(404, "file_not_found", "文件不存在")
            path = target
        with open(os.path.join(self.store.files, e["neid"]), "rb") as f:
            data = f.read()
        name = path.rsplit("/", 1)[-1]
        self.send(200, data, "application/octet-stream",
                  headers=[("Content-Disposition", "attachment; filename*=UTF-8''" + quote(name))])

    def delivery_page(self, rest, query, body):
        code = rest.strip("/")
        d, uid, path, e = self.open_delivery(code, query.get("password", ""))
        name = path.rsplit("/", 1)[-1]
        self.send(200, '<html><body><p>%s (%d bytes)</p><a href="/download/%s/%s">下载</a></body></html>'
                  % (name, e["bytes"], code, quote(name)), "text/html; charset=utf-8")

    # usage statistics, version file and update files
    def stats(self, rest, query, body):
        sys.stderr.write("stats: %s\n" % json.dumps(query, ensure_ascii=False))
        self.send(200, PIXEL, "image/gif")

    def static(self, path):
        target = os.path.realpath(os.path.join(self.www, path.lstrip("/")))
        if not target.startswith(os.path.realpath(self.www) + os.sep) or not os.path.isfile(target):
            raise ApiError(404, "not_found", "文件不存在: " + path)
        with open(target, "rb") as f:
            data = f.read()
        ctype = "application/json; charset=utf-8" if target.endswith(".json") else "application/octet-stream"
        self.send(200, data, ctype)


ROUTES = [
    ("POST", "/v2/user/login", Handler.user_login),
    ("POST", "/oauth/callback", Handler.oauth_callback),
    ("GET", "/index/api_login/", Handler.api_login),
    ("GET", "/v2/account/info/get", Handler.account_info),
    ("GET", "/v2/user/info/get", Handler.user_info),
    ("GET", "/v2/account/funs/get", Handler.account_funs),
    ("GET", "/v2/config/get", Handler.config_get),
    ("GET", "/v2/region/get", Handler.region_get),
    ("GET", "/v2/bookmark/list", Handler.bookmark_list),
    ("GET", "/v2/metadata/", Handler.metadata),
    ("GET", "/v2/fileops/auth_upload/", Handler.auth_upload),
    ("POST", "/v2/fileops/create_folder/", Handler.create_folder),
    ("POST", "/v2/fileops/move", Handler.move),
    ("POST", "/v2/fileops/delete/", Handler.delete),
    ("POST", "/v2/commit_chunked_upload/commit/", Handler.commit),
    ("POST", "/v2/chunked_upload", Handler.chunked_upload),
    ("POST", "/v2/delivery/create_ex", Handler.delivery_create),
    ("GET", "/v2/delivery/metadata/", Handler.delivery_metadata),
    ("GET", "/download/", Handler.download),
    ("GET", "/delivery/", Handler.delivery_page),
    ("GET", "/st.gif", Handler.stats),
]


def main():
    ap = argparse.ArgumentParser(description="Stand-in cloud storage server for ServerHelper (LDServerApi).")
    ap.add_argument("--host", default="127.0.0.1")
    ap.add_argument("--port", type=int, default=80)
    ap.add_argument("--data", help="folder for blocks, files and state (default: a new temp folder)")
    ap.add_argument("--accounts", default=os.path.join(HERE, "accounts.json"))
    ap.add_argument("--www", default=os.path.join(HERE, "www"), help="plain files served as they are (version file, updates)")
    args = ap.parse_args()
    data = args.data or tempfile.mkdtemp(prefix="cloudserver-")
    os.makedirs(data, exist_ok=True)
    Handler.store = Store(data, args.accounts)
    Handler.www = args.www
    server = ThreadingHTTPServer((args.host, args.port), Handler)
    server.daemon_threads = True
    sys.stderr.write("cloud storage stand-in on http://%s:%d/ data %s\n" % (args.host, args.port, data))
    sys.stderr.flush()
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
