#!/usr/bin/env python3
"""Stand-in for the online file store and its sign-in pages, for local runs and tests.

    python3 skydrive_stub.py --port PORT --data DIR --user NAME:PASSWORD [--user NAME2:PW2 ...]

Listens on 127.0.0.1:PORT and is used as the client's HTTP proxy (ProxyMode=2,
ProxyAddress http://127.0.0.1:PORT): request lines carry absolute URLs and are answered by
host and path (origin-form requests are answered by the Host header). Python 3.11 stdlib only.

Hosts and pages:
  skydrive.live.com/               start page: tracking images and the sign-in link
  c.live.com/...                   tracking images (always 200)
  login.live.com/login.srf         sign-in form (srf_uPost, PPFT)
  login.live.com/ppsecure/post.srf checks login/passwd (first 16 characters), answers URL=nap.srf
  login.live.com/ppsecure/nap.srf  the fmHF form (NAPExp, NAP, ANON, ANONExp, t)
  skydrive.live.com/signin.aspx    fmHF action: sets cookie SDAuth, answers URL=.../summary.aspx?sa=N
  cid-<id>.skydrive.live.com/      one user's drive, <id> = first 16 hex digits of sha1(name):
      home.aspx summary.aspx browse.aspx/<path> self.aspx/<path> feed.aspx/<path>
      upload.aspx/<path> newlivefolder.aspx newfolder.aspx/<path> rename.aspx/<path>
      movecopy.aspx/<target>?item=<%-encoded item path>&op=move|copy  (movecopyhome.aspx?... at the top)
  public-<id>.livefilestore.com/p<hex of UTF-8 folder path>/<%-encoded name>[?download]
      the stored bytes, without a session; GETs of self.aspx file pages also answer without
      one (shared links), but an unknown session cookie is sent to sign in again

Files live on disk under DIR/<user name>/ (real folders and files; names are matched ignoring
case, like the real store). Sessions and one-time sign-in tokens live in memory only, so a
restarted stand-in sends every old cookie to login.srf. Unknown query parameters (sa=, view=,
ref=, ...) are ignored everywhere. Form posts must carry the canary of their session.
"""
import argparse
import hashlib
import hmac
import mmap
import os
import re
import secrets
import shutil
import sys
import tempfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, quote, unquote, urlsplit

SITE = 'skydrive.live.com'
COOKIE = 'SDAuth'
BAD_CHARS = set('\\/:*?"<>|')
NAME_ERROR = '请输入不包含任何特殊字符'
LOGIN_URL = 'http://login.live.com/login.srf?wa=wsignin1.0&rpsnv=10&wreply='
GIF = (b'GIF89a\x01\x00\x01\x00\x80\x00\x00\x00\x00\x00\xff\xff\xff!\xf9\x04\x01\x00\x00\x00'
       b'\x00,\x00\x00\x00\x00\x01\x00\x01\x00\x00\x02\x02D\x01\x00;')

USERS = {}                          # user name -> password
DATA = ''                           # data folder, one sub folder per user
SECRET = secrets.token_bytes(16)    # signs canaries; new on every start
SESSIONS = {}                       # session cookie value -> user name
PPFTS, TICKETS, NAPS = set(), {}, {}  # one-time sign-in tokens (TICKETS/NAPS: token -> user)


# ---------------------------------------------------------------- names, text and URLs
def cid(user):
    return hashlib.sha1(user.encode('utf-8')).hexdigest()[:16]


def user_by_cid(c):
    return next((u for u in USERS if cid(u) == c), None)


def valid_name(name):
    return bool(name) and name not in ('.', '..') and not any(
        ch in BAD_CHARS or ord(ch) < 32 for ch in name)


def ent(text):
    """Text for HTML: plain ASCII stays, everything else becomes a numeric reference
    (characters beyond U+FFFF as two UTF-16 references, which is what the client decodes)."""
    out = []
    for ch in text:
        o = ord(ch)
        if 32 <= o < 127 and ch not in '&<>"\'':
            out.append(ch)
        elif o > 0xFFFF:
            o -= 0x10000
            out.append('&#%d;&#%d;' % (0xD800 + (o >> 10), 0xDC00 + (o & 0x3FF)))
        else:
            out.append('&#%d;' % o)
    return ''.join(out)


def xml(text):
    return text.replace('&', '&amp;').replace('<', '&lt;').replace('>', '&gt;')


def size_text(n):
    """Used space as the quota image shows it: factors of 1000, two decimals."""
    value, unit = n / 1000, 'KB'
    for bigger in ('MB', 'GB'):
        if value < 1000:
            break
        value, unit = value / 1000, bigger
    return '%.2f&#32;%s' % (value, unit)


def qp(segs):
    return '/'.join(quote(s, safe='') for s in segs)


def split_segs(path):
    """Segments of a plain "a/b/c" path; None when one of them is not a valid name."""
    segs = [s for s in path.split('/') if s]
    return segs if all(valid_name(s) for s in segs) else None


def parse_segs(text):
    """Segments of a percent-encoded URL path; None when one of them is not a valid name."""
    text = text.encode('latin-1', 'replace').decode('utf-8', 'replace')  # raw UTF-8 bytes
    segs = [unquote(s) for s in text.split('/') if s]
    return segs if all(valid_name(s) for s in segs) else None


def base(user):
    return 'http://cid-%s.%s' % (cid(user), SITE)


def page_url(user, verb, segs):
    return '%s/%s/%s' % (base(user), verb, qp(segs))


def browse_url(user, segs):
    return page_url(user, 'browse.aspx', segs) if segs else base(user) + '/home.aspx'


def file_link(user, segs):
    token = 'p' + '/'.join(segs[:-1]).encode('utf-8').hex()
    return 'http://public-%s.livefilestore.com/%s/%s' % (cid(user), token, quote(segs[-1], safe=''))


def mc_query(item, op):
    return 'item=%s&op=%s' % (quote('/'.join(item), safe=''), op)


def mc_url(user, target, query):
    if target:
        return '%s/movecopy.aspx/%s?%s' % (base(user), qp(target), query)
    return '%s/movecopyhome.aspx?%s' % (base(user), query)


def canary_of(session):
    return hmac.new(SECRET, session.encode(), 'sha1').hexdigest()[:32] if session else 'none'


# ---------------------------------------------------------------- the disk
def home_dir(user):
    return os.path.join(DATA, user)


def find(dirpath, name):
    """The entry of dirpath called name: exact spelling first, then ignoring case."""
    try:
        names = os.listdir(dirpath)
    except OSError:
        return None
    if name in names:
        return name
    return next((n for n in sorted(names) if n.lower() == name.lower()), None)


def resolve(user, segs):
    """(absolute path, actual segment names) of an existing item, else (None, None)."""
    path, real = home_dir(user), []
    for s in segs:
        name = find(path, s) if os.path.isdir(path) else None
        if name is None:
            return None, None
        path = os.path.join(path, name)
        real.append(name)
    return path, real


def listing(path):
    dirs, files = [], []
    for name in sorted(os.listdir(path), key=lambda n: (n.lower(), n)):
        (dirs if os.path.isdir(os.path.join(path, name)) else files).append(name)
    return dirs, files


def used_bytes(user):
    return sum(os.path.getsize(os.path.join(d, f)) for d, _, fs in os.walk(home_dir(user)) for f in fs)


def remove(path):
    if os.path.isdir(path):
        shutil.rmtree(path)
    else:
        os.remove(path)


def free_name(dirpath, name, is_dir):
    """name, or "stem (2).ext", "stem (3).ext", ... whichever is not taken in dirpath."""
    if find(dirpath, name) is None:
        return name
    stem, ext = (name, '') if is_dir else os.path.splitext(name)
    n = 2
    while find(dirpath, '%s (%d)%s' % (stem, n, ext)) is not None:
        n += 1
    return '%s (%d)%s' % (stem, n, ext)


def multipart(buf, boundary):
    """[(field name, file name or None, start, end)] for each part of a multipart body."""
    delim, parts = b'--' + boundary, []
    pos = buf.find(delim)
    while pos >= 0:
        start = pos + len(delim)
        if buf[start:start + 2] == b'--':
            break
        head_end = buf.find(b'\r\n\r\n', start)
        nxt = buf.find(b'\r\n' + delim, head_end + 4) if head_end >= 0 else -1
        if nxt < 0:
            break
        head = buf[start:head_end].decode('utf-8', 'replace')
        name = re.search(r'\bname="([^"]*)"', head)
        filename = re.search(r'\bfilename="([^"]*)"', head)
        parts.append((name and name[1], filename and filename[1], head_end + 4, nxt))
        pos = nxt + 2
    return parts


# ---------------------------------------------------------------- HTML
def page(title, *lines):
    return ('<html>\n<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"/>'
            '<title>%s</title></head>\n<body>\n%s\n</body>\n</html>\n' % (ent(title), '\n'.join(filter(None, lines))))


def form(action, canary, *fields, upload=False):
    return ['<form name="aspnetForm" method="post" action="%s"%s>' % (
                ent(action), ' enctype="multipart/form-data"' if upload else ''),
            '<input type="hidden" name="__VIEWSTATE" id="__VIEWSTATE" value="/wEPDwUK%s" />'
            % secrets.token_hex(12),
            '<input type="hidden" name="canary"%s value="%s" />' % (' id="canary"' if upload else '', canary),
            *fields, '</form>']


def hidden(name, value=''):
    return '<input type="hidden" name="%s" value="%s" />' % (name, value)


def text_input(name, value=''):
    return '<input type="text" name="%s" value="%s" /> <input type="submit" value="OK" />' % (name, ent(value))


def error_line(err):
    return '<p class="error">%s</p>' % err if err else ''  # fixed texts, kept as UTF-8


# ---------------------------------------------------------------- requests
class Handler(BaseHTTPRequestHandler):
    server_version = 'FileStoreStandIn/1.0'

    def do_GET(self):
        self.dispatch('GET')

    def do_POST(self):
        self.dispatch('POST')

    def dispatch(self, method):
        self.method = method
        url = urlsplit(self.path)
        host = (url.hostname if url.scheme else self.headers.get('Host', '').split(':')[0]).lower()
        self.full_url = 'http://%s%s%s' % (host, url.path, '?' + url.query if url.query else '')
        self.query = dict(parse_qsl(url.query, keep_blank_values=True))
        self.unread = int(self.headers.get('Content-Length') or 0)
        self.form = {}
        if method == 'POST' and not self.headers.get('Content-Type', '').startswith('multipart/'):
            body = self.read_body()
            self.form = dict(parse_qsl(body.decode('utf-8', 'replace'), keep_blank_values=True))
        try:
            self.route(host, url.path)
        except (BrokenPipeError, ConnectionResetError):
            pass
        except OSError as e:                  # a disk error: answer instead of dropping the line
            self.log_error('storage error: %r', e)
            self.error(500, 'Storage error')

    def read_body(self, limit=None):
        n = self.unread if limit is None else min(limit, self.unread)
        data = self.rfile.read(n) if n else b''
        self.unread -= len(data)
        if len(data) < n:
            self.unread = 0
        return data

    def send(self, status, body=b'', ctype='text/html; charset=utf-8', headers=()):
        while self.unread:                  # never leave a request body unread
            if not self.read_body(1 << 20):
                break
        body = body.encode('utf-8') if isinstance(body, str) else body
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def html(self, text, headers=()):
        self.send(200, text, headers=headers)

    def redirect(self, location, headers=()):
        body = page('Object moved', '<p>Object moved to <a href="%s">here</a>.</p>' % ent(location))
        self.send(302, body, headers=[('Location', location), *headers])

    def error(self, status, message):
        self.send(status, page(message, '<p>%s</p>' % ent(message)))

    def route(self, host, path):
        lower = path.lower()
        if host == SITE:
            if lower in ('', '/'):
                return self.start_page()
            if lower == '/signin.aspx' and self.method == 'POST':
                return self.signin()
        elif host == 'c.live.com':
            return self.send(200, GIF, 'image/gif')
        elif host == 'login.live.com':
            if lower == '/login.srf':
                return self.login_page()
            if lower == '/ppsecure/post.srf' and self.method == 'POST':
                return self.check_password()
            if lower == '/ppsecure/nap.srf':
                return self.nap_page()
        else:
            m = re.fullmatch(r'(cid|public)-([0-9a-f]{16})\.(skydrive\.live|livefilestore)\.com', host)
            user = m and user_by_cid(m[2])
            if user and m[1] == 'cid' and m[3] == 'skydrive.live':
                return self.drive(user, path)
            if user and m[1] == 'public' and m[3] == 'livefilestore' and self.method == 'GET':
                return self.file_store(user, path)
        self.error(404, 'Not found')

    # ------------------------------------------------------------ sign-in
    def start_page(self):
        self.html(page(
            'Online storage',
            '<img id="uxp_sitetrack" style="display:none;" alt="" src="//c.live.com/c.gif?DI=4050&amp;PI=1&amp;PS=1" />',
            '<img id="ctag" alt="" src="http://c.live.com/c.gif?DI=4050&amp;PI=2&amp;tag=1" />',
            '<a id="c_signin" href="http://login.live.com/login.srf?wa=wsignin1.0&amp;rpsnv=10'
            '&amp;wreply=http%3A%2F%2Fskydrive.live.com%2F">Sign in</a>'))

    def login_page(self, err=''):
        token = secrets.token_hex(16)
        PPFTS.add(token)
        post = 'http://login.live.com/ppsecure/post.srf?wa=wsignin1.0'
        self.html(page(
            'Sign in',
            "<script type=\"text/javascript\">var srf_uPost='%s';</script>" % post,
            error_line(err),
            '<form name="f1" method="post" action="%s">' % post,
            '<input type="hidden" name="PPFT" id="i0327" value="%s" />' % token,
            '<input type="text" name="login" /> <input type="password" name="passwd" />',
            '<input type="submit" value="Sign in" />', '</form>'))

    def check_password(self):
        login, pw = self.form.get('login', ''), self.form.get('passwd', '')
        user = next((u for u in USERS if u.lower() == login.lower()), None)
        token = self.form.get('PPFT', '')
        fresh = token in PPFTS
        PPFTS.discard(token)
        if not (fresh and user and pw == USERS[user][:16]):
            return self.login_page('The account or password is incorrect.')
        ticket = secrets.token_hex(16)
        TICKETS[ticket] = user
        self.html(page('Continue', '<meta http-equiv="refresh" content="0; URL='
                       'http://login.live.com/ppsecure/nap.srf?t=%s"/>' % ticket))

    def nap_page(self):
        user = TICKETS.pop(self.query.get('t', ''), None)
        if not user:
            return self.login_page('The sign-in has expired.')
        nap = '%s.%s' % (quote(user, safe='@'), secrets.token_hex(16))
        NAPS[nap] = user
        values = [('NAPExp', 'Fri, 31-Dec-2038 00:00:00 GMT'), ('NAP', nap), ('ANON', 'A' + secrets.token_hex(16)),
                  ('ANONExp', 'Fri, 31-Dec-2038 00:00:00 GMT'), ('t', secrets.token_hex(24))]
        self.html(page('Continue', '<form name="fmHF" id="fmHF" action="http://%s/signin.aspx" method="post">' % SITE,
                       *['<input type="hidden" name="%s" id="%s" value="%s" />' % (k, k, ent(v)) for k, v in values],
                       '</form>'))

    def signin(self):
        user = NAPS.pop(self.form.get('NAP', ''), None)
        if not user:
            return self.login_page('The sign-in has expired.')
        session = secrets.token_hex(20)
        SESSIONS[session] = user
        url = '%s/summary.aspx?sa=%d' % (base(user), 100000000 + secrets.randbelow(900000000))
        self.html(page('Signed in', '<meta http-equiv="refresh" content="0; URL=%s"/>' % url),
                  headers=[('Set-Cookie', '%s=%s; domain=.live.com; path=/' % (COOKIE, session))])

    def session(self):
        """(user, cookie value) of the request's session; (None, value) for an unknown cookie."""
        found = None
        for part in '; '.join(self.headers.get_all('Cookie') or []).split(';'):
            name, _, value = part.strip().partition('=')
            if name == COOKIE:
                if value in SESSIONS:
                    return SESSIONS[value], value
                found = value
        return None, found

    # ------------------------------------------------------------ the drive
    def drive(self, user, path):
        verb, _, rest = path.lstrip('/').partition('/')
        verb, segs = verb.lower(), parse_segs(rest)
        who, session = self.session()
        action = {'home.aspx': self.v_browse, 'summary.aspx': self.v_browse, 'browse.aspx': self.v_browse,
                  'self.aspx': self.v_self, 'feed.aspx': self.v_feed, 'upload.aspx': self.v_upload,
                  'newlivefolder.aspx': self.v_newfolder, 'newfolder.aspx': self.v_newfolder,
                  'rename.aspx': self.v_rename, 'movecopy.aspx': self.v_movecopy,
                  'movecopyhome.aspx': self.v_movecopy}.get(verb)
        if action is None or segs is None:
            return self.error(404, 'Not found')
        if verb in ('home.aspx', 'summary.aspx', 'newlivefolder.aspx', 'movecopyhome.aspx'):
            segs = []
        p, real = resolve(user, segs)
        if p is None:
            return self.error(404, 'Not found')
        shared = who is not None or session is None   # an unknown (stale) cookie must sign in again
        if verb == 'self.aspx' and self.method == 'GET' and real and os.path.isfile(p) and shared:
            return self.file_page(user, real, session if who == user else None)   # shared link
        if who != user:
            return self.redirect(LOGIN_URL + quote(self.full_url, safe=''))
        self.session_id, self.canary = session, canary_of(session)
        if self.method == 'POST' and verb != 'upload.aspx' and self.form.get('canary') != self.canary:
            return self.error(403, 'The form has expired.')
        action(user, p, real)

    def v_browse(self, user, p, real):
        if not os.path.isdir(p):
            return self.error(404, 'Not found')
        if self.method == 'POST':
            if self.form.get('postVerb') == 'deleteItem' and real:
                shutil.rmtree(p)
                return self.redirect(browse_url(user, real[:-1]))
        self.folder_page(user, p, real)

    def v_self(self, user, p, real):
        if os.path.isdir(p):
            return self.v_browse(user, p, real)
        if self.method == 'POST' and self.form.get('postVerb') == 'deleteItem':
            os.remove(p)
            return self.redirect(browse_url(user, real[:-1]))
        self.file_page(user, real, self.session_id)

    def move_links(self, user, real):
        parent = real[:-1]
        return ['<a id="move" href="%s">Move</a>' % mc_url(user, parent, mc_query(real, 'move')),
                '<a id="copy" href="%s">Copy</a>' % mc_url(user, parent, mc_query(real, 'copy'))]

    def folder_page(self, user, p, real):
        lines = ['<div id="quota"><img id="fillingImg" class="filling" src="http://c.live.com/filling.gif" '
                 'alt="Used %s" /></div>' % (size_text(used_bytes(user))), '<div id="tree">']

        def tree(parent, depth):          # top folders, opened along the path to this folder
            for name in listing(os.path.join(home_dir(user), *parent))[0]:
                segs = parent + [name]
                lines.append('<a class="tvLink" title="%s" href="%s"><span class="tvItemText">%s</span></a>'
                             '<span class="tvItemSecIcon"><img style="top: %dpx"/></span>'
                             % (ent(name), browse_url(user, segs), ent(name), -8 * min(depth, 2)))
                if real[depth:depth + 1] == [name]:
                    tree(segs, depth + 1)
        tree([], 0)
        lines.append('</div>\n<div id="files">')
        for name in listing(p)[1]:
            lines.append('<a style="visibility:\'hidden\';" href="%s"><span class="tvItemText">%s</span></a><br/>'
                         % (page_url(user, 'self.aspx', real + [name]), ent(name)))
        lines.append('</div>')
        if real:
            lines += self.move_links(user, real)
            lines += form(browse_url(user, real), self.canary, hidden('postVerb'))
        self.html(page(real[-1] if real else 'Home', *lines))

    def file_page(self, user, real, session):
        p = os.path.join(home_dir(user), *real)
        lines = ['<div id="download"><a href="%s?download">Download</a></div>' % file_link(user, real),
                 '<h1>%s</h1>' % ent(real[-1]), '<p>%d bytes</p>' % os.path.getsize(p),
                 *form(page_url(user, 'self.aspx', real), canary_of(session), hidden('postVerb')),
                 '<a href="%s">Rename</a>' % page_url(user, 'rename.aspx', real),
                 *self.move_links(user, real),
                 '<a href="%s">Back</a>' % browse_url(user, real[:-1])]
        self.html(page(real[-1], *lines))

    def v_feed(self, user, p, real):
        if not os.path.isdir(p):
            return self.error(404, 'Not found')
        items = ''.join('<item>\n<title>%s</title>\n<link>%s</link>\n</item>\n'
                        % (xml(n), page_url(user, 'self.aspx', real + [n])) for n in listing(p)[1])
        self.send(200, '<?xml version="1.0" encoding="utf-8"?>\n<rss version="2.0"><channel><title>%s</title>'
                       '<description>Files</description>\n%s</channel></rss>\n'
                  % (xml(real[-1] if real else 'Home'), items), 'text/xml; charset=utf-8')

    def v_upload(self, user, p, real):
        if not os.path.isdir(p):
            return self.error(404, 'Not found')
        if self.method == 'GET':
            return self.html(page('Upload', *form(self.full_url, self.canary, hidden('hiddenInput'),
                                                   '<input type="file" name="fileUpload1" />', upload=True)))
        m = re.search(r'boundary=("?)([^";]+)\1', self.headers.get('Content-Type', ''))
        if not m or not self.unread:
            return self.error(400, 'Bad upload')
        with tempfile.TemporaryFile(dir=DATA) as body:
            while self.unread:
                chunk = self.read_body(1 << 20)
                if not chunk:
                    return self.error(400, 'Short upload')
                body.write(chunk)
            body.flush()
            with mmap.mmap(body.fileno(), 0, access=mmap.ACCESS_READ) as buf:
                parts = multipart(buf, m[2].encode('latin-1'))
                fields = {n: buf[a:b].decode('utf-8', 'replace') for n, fn, a, b in parts if fn is None}
                if fields.get('canary') != self.canary:
                    return self.error(403, 'The form has expired.')
                part = next((x for x in parts if x[0] == 'fileUpload1' and x[1]), None)
                name = re.split(r'[\\/]', part[1])[-1] if part else ''
                if not valid_name(name):
                    return self.error(400, 'Bad file name')
                old = find(p, name)
                if old is not None and os.path.isdir(os.path.join(p, old)):
                    return self.error(409, 'A folder has that name')
                fd, tmp = tempfile.mkstemp(dir=DATA, prefix='.upload-')
                with os.fdopen(fd, 'wb') as out:
                    for i in range(part[2], part[3], 1 << 20):
                        out.write(buf[i:min(i + (1 << 20), part[3])])
        os.chmod(tmp, 0o644)
        if old is not None and old != name:
            os.remove(os.path.join(p, old))
        os.replace(tmp, os.path.join(p, name))
        self.html(page('Uploaded', '<p>Uploaded %s.</p>' % ent(name),
                       '<a href="%s">Back</a>' % browse_url(user, real)))

    def v_newfolder(self, user, p, real):
        if not os.path.isdir(p):
            return self.error(404, 'Not found')
        field = 'itemName' if real else 'LiveFolderName'
        err = ''
        if self.method == 'POST':
            name = self.form.get(field, '')
            if not valid_name(name):
                err = NAME_ERROR
            elif find(p, name) is not None:
                err = 'That name is already taken. ' + NAME_ERROR
            else:
                os.mkdir(os.path.join(p, name))
                if real:
                    return self.redirect(browse_url(user, real))
                return self.redirect(page_url(user, 'upload.aspx', [name]) + '?ref=1')
        self.html(page('New folder', error_line(err), *form(self.full_url, self.canary, text_input(field))))

    def v_rename(self, user, p, real):
        if not real:
            return self.error(404, 'Not found')
        err = ''
        if self.method == 'POST':
            new = self.form.get('itemName', '')
            parent = os.path.dirname(p)
            other = find(parent, new) if valid_name(new) else None
            if not valid_name(new):
                err = NAME_ERROR
            elif other is not None and other != real[-1]:
                err = 'That name is already taken. ' + NAME_ERROR
            else:
                os.rename(p, os.path.join(parent, new))
                return self.redirect(page_url(user, 'self.aspx', real[:-1] + [new]))
        self.html(page('Rename', error_line(err),
                       *form(page_url(user, 'rename.aspx', real), self.canary, text_input('itemName', real[-1]))))

    def v_movecopy(self, user, tp, target):
        item_segs, op = split_segs(self.query.get('item', '')), self.query.get('op')
        ip, item = resolve(user, item_segs) if item_segs else (None, None)
        if not item or op not in ('move', 'copy') or not os.path.isdir(tp):
            return self.error(404, 'Not found')
        query, is_dir, err = mc_query(item, op), os.path.isdir(ip), ''
        if self.method == 'POST' and self.form.get('linkClicked') == 'true':
            return self.move_copy(user, ip, item, tp, target, op, is_dir)
        if self.method == 'POST' and self.form.get('LiveFolderName'):
            name = self.form['LiveFolderName']
            old = find(tp, name) if valid_name(name) else None
            if not valid_name(name) or (old is not None and not os.path.isdir(os.path.join(tp, old))):
                err = NAME_ERROR
            else:
                if old is None:
                    os.mkdir(os.path.join(tp, name))
                return self.redirect(mc_url(user, target + [old or name], query))
        lines = ['<div id="path">']
        for i in range(len(target) + 1):    # the way up: top level, each ancestor, this folder
            url = mc_url(user, target[:i], query).replace(':', '&#58;').replace('/', '&#47;')
            lines.append('<a href="%s">%s</a>' % (url, ent(target[i - 1]) if i else 'SkyDrive'))
        lines.append('</div>\n<div id="folders">')
        if target:
            lines += ['<a class="overflowEllipsis" href="javascript:linkAction(\'here\')">%s</a>' % ent(target[-1]),
                      '<br/>']
        for name in listing(tp)[0]:
            if not (is_dir and target + [name] == item):
                lines += ['<a class="overflowEllipsis" href="%s">%s</a>' % (mc_url(user, target + [name], query),
                                                                           ent(name)),
                          '<span id="%s">%s</span>' % (ent(name), ent(name))]
        lines.append('</div>')
        lines += form(mc_url(user, target, query), self.canary, hidden('linkClicked'),
                      hidden('newFolderButtonClicked'), hidden('FolderAccessType', 'Private'),
                      text_input('LiveFolderName'))
        self.html(page('%s %s' % (op.capitalize(), item[-1]), error_line(err), *lines))

    def move_copy(self, user, ip, item, tp, target, op, is_dir):
        if is_dir and target[:len(item)] == item:
            return self.error(409, 'A folder cannot go into itself.')
        name = item[-1]
        if op == 'copy':
            (shutil.copytree if is_dir else shutil.copy2)(ip, os.path.join(tp, free_name(tp, name, is_dir)))
        elif target != item[:-1]:
            old = find(tp, name)
            if old is not None:
                if os.path.isdir(os.path.join(tp, old)) != is_dir:
                    return self.error(409, 'A file and a folder cannot replace each other.')
                remove(os.path.join(tp, old))
            os.rename(ip, os.path.join(tp, name))
        self.redirect(browse_url(user, target))

    # ------------------------------------------------------------ direct file links
    def file_store(self, user, path):
        token, _, rest = path.lstrip('/').partition('/')
        try:
            folder = bytes.fromhex(token[1:]).decode('utf-8') if token[:1] == 'p' else None
        except ValueError:
            folder = None
        folder = split_segs(folder) if folder is not None else None
        name = parse_segs(rest)
        found = folder is not None and name and len(name) == 1
        p, real = resolve(user, folder + name) if found else (None, None)
        if not p or not os.path.isfile(p):
            return self.error(404, 'Not found')
        with open(p, 'rb') as f:
            size = os.fstat(f.fileno()).st_size
            self.send_response(200)
            self.send_header('Content-Type', 'application/octet-stream')
            self.send_header('Content-Length', str(size))
            self.send_header('Content-Disposition', 'attachment; filename="%s"' % quote(real[-1], safe=''))
            self.end_headers()
            shutil.copyfileobj(f, self.wfile, 1 << 20)


def main():
    global DATA
    ap = argparse.ArgumentParser(description='Stand-in for the online file store and its sign-in pages.')
    ap.add_argument('--port', type=int, required=True)
    ap.add_argument('--data', required=True, help='folder with one sub folder per user')
    ap.add_argument('--user', action='append', required=True, metavar='NAME:PASSWORD')
    args = ap.parse_args()
    DATA = os.path.abspath(args.data)
    for spec in args.user:
        name, sep, password = spec.partition(':')
        if not sep or not valid_name(name):
            ap.error('bad --user %r (NAME:PASSWORD)' % spec)
        USERS[name] = password
        os.makedirs(home_dir(name), exist_ok=True)
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    print('stand-in listening on http://127.0.0.1:%d, data in %s' % (args.port, DATA), file=sys.stderr, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
