#!/usr/bin/env python3
# Stand-in for the outside servers the site calls, on 127.0.0.1 (port from argv, default 8081):
# the taxon service (hierarchies, taxon nodes and taxa of a small tree of its own; taxon names), and the Drupal site's
# sign-in services (users of its own; login, logout, token validation and account info), and NCBI eUtils' SOAP
# services (eSearch, eSpell and eFetch taxonomy) over a small taxonomy of its own.
# Not the real services: a plain replacement that answers what the site sends and reads.
import base64, difflib, re, hashlib, json, secrets, subprocess, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote, parse_qs
from xml.sax.saxutils import quoteattr, escape

DEFAULT_HIERARCHY = 'urn:identifylife.org:hierarchy:col2009ac'
HIERARCHIES = {DEFAULT_HIERARCHY: ('Catalogue of Life 2009 Annual Checklist', 'urn:identifylife.org:node:1')}
# node id -> (taxon id, parent node id, child node ids); taxon id -> (name, rank)
NODES = {
    'urn:identifylife.org:node:1': ('urn:identifylife.org:taxon:1', None, ['urn:identifylife.org:node:2', 'urn:identifylife.org:node:5']),
    'urn:identifylife.org:node:2': ('urn:identifylife.org:taxon:2', 'urn:identifylife.org:node:1', ['urn:identifylife.org:node:3', 'urn:identifylife.org:node:4']),
    'urn:identifylife.org:node:3': ('urn:identifylife.org:taxon:3', 'urn:identifylife.org:node:2', []),
    'urn:identifylife.org:node:4': ('urn:identifylife.org:taxon:4', 'urn:identifylife.org:node:2', ['urn:identifylife.org:node:6']),
    'urn:identifylife.org:node:5': ('urn:identifylife.org:taxon:5', 'urn:identifylife.org:node:1', []),
    'urn:identifylife.org:node:6': ('urn:identifylife.org:taxon:6', 'urn:identifylife.org:node:4', []),
}
TAXA = {
    'urn:identifylife.org:taxon:1': ('Animalia', 'kingdom'),
    'urn:identifylife.org:taxon:2': ('Arthropoda', 'phylum'),
    'urn:identifylife.org:taxon:3': ('Diplopoda', 'class'),
    'urn:identifylife.org:taxon:4': ('Insecta', 'class'),
    'urn:identifylife.org:taxon:5': ('Chordata', 'phylum'),
    'urn:identifylife.org:taxon:6': ('Coleoptera', 'order'),
}


# More names for the taxon name service (taxon/name/{name}/?perPage=n), beside those of the tree.
NAMES = sorted([t[0] for t in TAXA.values()] + ['Diplura', 'Diptera', 'Formicidae', 'Coleorrhyncha', 'Glomeris marginata'])


def taxon_names(name, per_page):
    """XML of the names matching name (a prefix where it ends with %): count of all, at most per_page listed."""
    found = [n for n in NAMES if (n.lower().startswith(name[:-1].lower()) if name.endswith('%') else n.lower() == name.lower())]
    return ('<taxa count="%d">%s</taxa>'
            % (len(found), ''.join('<taxon><name>%s</name></taxon>' % escape(n) for n in found[:per_page])))


# NCBI taxonomy: id -> (scientific name, rank)
NCBI_TAXA = {'7542': ('Diplopoda', 'class'), '29997': ('Diplura', 'order'), '7147': ('Diptera', 'order'),
             '7041': ('Coleoptera', 'order'), '36668': ('Formicidae', 'family'), '50557': ('Insecta', 'class')}
EUTILS = 'http://www.ncbi.nlm.nih.gov/soap/eutils/'


def soap(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % body)


def soap_field(xml, name):
    m = re.search(r'<(?:\w+:)?%s[^>]*>([^<]*)<' % name, xml)
    return m.group(1) if m else ''


def eutils(action, xml):
    """SOAP answer to an eSearch, eSpell or eFetch taxonomy request."""
    if action == 'esearch':
        # A known name finds itself and the taxa whose names begin as it does; anything else finds nothing.
        term = soap_field(xml, 'term').lower()
        known = any(n.lower() == term for n, r in NCBI_TAXA.values())
        ids = [i for i, (n, r) in NCBI_TAXA.items() if known and n.lower()[:4] == term[:4]]
        return soap('<eSearchResult xmlns="%sesearch"><Count>%d</Count><IdList>%s</IdList></eSearchResult>'
                    % (EUTILS, len(ids), ''.join('<Id>%s</Id>' % i for i in ids)))
    if action == 'espell':
        term = soap_field(xml, 'term')
        close = difflib.get_close_matches(term.lower(), [n.lower() for n, r in NCBI_TAXA.values()], 1, 0.6)
        corrected = next((n for n, r in NCBI_TAXA.values() if close and n.lower() == close[0]), '')
        return soap('<eSpellResult xmlns="%sespell"><Query>%s</Query><CorrectedQuery>%s</CorrectedQuery></eSpellResult>'
                    % (EUTILS, escape(term), escape(corrected)))
    if action == 'efetch':
        ids = [i.strip() for i in soap_field(xml, 'id').split(',') if i.strip() in NCBI_TAXA]
        return soap('<eFetchResult xmlns="%sefetch_taxonomy"><TaxaSet>%s</TaxaSet></eFetchResult>'
                    % (EUTILS, ''.join('<Taxon><TaxId>%s</TaxId><ScientificName>%s</ScientificName><Rank>%s</Rank></Taxon>'
                                       % (i, escape(NCBI_TAXA[i][0]), NCBI_TAXA[i][1]) for i in ids)))
    return None


def lsid(taxon_id):
    return 'urn:lsid:catalogueoflife.org:taxon:' + taxon_id.rsplit(':', 1)[1]


def taxon_service(kind, uuid):
    """XML for /taxon-service/{kind}/{uuid}/, or None when there is no such record."""
    if kind == 'hierarchy' and uuid in HIERARCHIES:
        description, root = HIERARCHIES[uuid]
        return ('<hierarchies><hierarchy ref=%s><description>%s</description><rootNode ref=%s/></hierarchy></hierarchies>'
                % (quoteattr(uuid), escape(description), quoteattr(root)))
    if kind == 'taxon_node' and uuid in NODES:
        taxon, parent, children = NODES[uuid]
        xml = '<taxonNode ref=%s><taxon ref=%s name=%s/>' % (quoteattr(uuid), quoteattr(taxon), quoteattr(TAXA[taxon][0]))
        if parent:
            xml += '<parent ref=%s/>' % quoteattr(parent)
        xml += '<children>' + ''.join('<child ref=%s/>' % quoteattr(c) for c in children) + '</children>'
        return xml + '</taxonNode>'
    if kind == 'taxon' and uuid in TAXA:
        name, rank = TAXA[uuid]
        return ('<taxon ref=%s><name>%s</name><rank>%s</rank><lsid>%s</lsid></taxon>'
                % (quoteattr(uuid), escape(name), escape(rank), escape(lsid(uuid))))
    return None


# Drupal users: name -> password, uid, uuid, api key, display name, roles
USERS = {
    'alice': ('alice-pw', 1, '6f1c2a3e-0000-4000-8000-000000000001', '0a1b2c3d-1111-4000-8000-00000000000a', 'Alice', ['authenticated user']),
    'admin': ('admin-pw', 2, '6f1c2a3e-0000-4000-8000-000000000002', '0a1b2c3d-1111-4000-8000-00000000000b', 'Site Administrator',
              ['authenticated user', 'Site Admin']),
    'bob': ('bob-pw', 3, '6f1c2a3e-0000-4000-8000-000000000003', '0a1b2c3d-1111-4000-8000-00000000000c', 'Bob', ['authenticated user']),
}
SESSION_NAME = 'SESSd41d8cd98f00b204'
SESSIONS = {}      # sessid -> user name
TOKENS = {}        # hashed sid -> user name
LOGOUTS = []       # sessids whose logout was asked for
# The token the site decrypts (DrupalService.DrupalDecrypt): TripleDES-CBC, no padding, the key and IV shared with
# the site (its Web.config, drupalSharedKeyAndIV).
SHARED_KEY_AND_IV = b'SHARED-KEY-PLACEHOLDER-0IV-PLACE'


def drupal_field(value):
    return '<und is_array="true"><item><value>%s</value></item></und>' % escape(value)


def drupal_user(name):
    password, uid, uuid, apikey, display, roles = USERS[name]
    return ('<user><uid>%d</uid><name>%s</name><mail>%s@example.org</mail><status>1</status><roles is_array="true">%s</roles>'
            '<user_uuid>%s</user_uuid><user_apikey>%s</user_apikey><user_display_name>%s</user_display_name></user>'
            % (uid, escape(name), escape(name), ''.join('<item>%s</item>' % escape(r) for r in roles),
               drupal_field(uuid), drupal_field(apikey), drupal_field(display)))


def issue_token(name):
    sid = secrets.token_hex(16)
    hashed = hashlib.sha1(sid.encode()).hexdigest()
    TOKENS[hashed] = name
    plain = ('api_key=%s;hashed_sid=%s' % (USERS[name][3], hashed)).encode()
    plain += b'\0' * (-len(plain) % 8)
    cipher = subprocess.run(['openssl', 'enc', '-des-ede3-cbc', '-nopad', '-K', SHARED_KEY_AND_IV[:24].hex(),
                             '-iv', SHARED_KEY_AND_IV[24:].hex()], input=plain, capture_output=True, check=True).stdout
    return base64.b64encode(cipher).decode().replace('+', '-').replace('/', '_').rstrip('=')


def token_user(body):
    data = json.loads(body or '{}').get('data') or {}
    name = TOKENS.get(data.get('hashed_sid'))
    return name if name and USERS[name][3] == data.get('api_key') else None


def drupal(method, q, body, cookies, query):
    """(status, XML) for a Drupal ?q= request."""
    if method == 'POST' and q == 'services/user/login':
        request = json.loads(body or '{}')
        user = USERS.get(request.get('username'))
        if not user or user[0] != request.get('password'):
            return 401, '<result>Wrong username or password.</result>'
        sessid = secrets.token_hex(16)
        SESSIONS[sessid] = request['username']
        return 200, ('<result><sessid>%s</sessid><session_name>%s</session_name>%s</result>'
                     % (sessid, SESSION_NAME, drupal_user(request['username'])))
    if q == 'user/logout':
        sessid = cookies.get(SESSION_NAME)
        LOGOUTS.append(sessid)
        SESSIONS.pop(sessid, None)
        return 200, '<result>1</result>'
    if method == 'POST' and q in ('services/solrizo/validate', 'services/solrizo/account'):
        name = token_user(body)
        if not name:
            return 401, '<result>Invalid token.</result>'
        if q.endswith('validate'):
            return 200, ('<result><user_uuid>%s</user_uuid><user_display_name>%s</user_display_name><session_name>%s</session_name></result>'
                         % (USERS[name][2], escape(USERS[name][4]), SESSION_NAME))
        return 200, '<result>%s</result>' % drupal_user(name)
    if q == 'stub/token':
        return 200, '<token>%s</token>' % issue_token(query.get('name', ['alice'])[0])
    if q == 'stub/logouts':
        return 200, '<logouts>%s</logouts>' % ''.join('<sessid>%s</sessid>' % escape(str(x)) for x in LOGOUTS)
    m = re.match(r'user/(\d+)/Edit$', q)
    if m and any(u[1] == int(m.group(1)) for u in USERS.values()):
        return 200, '<html><body>Drupal profile of user %s</body></html>' % m.group(1)
    return 404, '<result>Not found</result>'


LICENCES = [('http://creativecommons.org/licenses/by/3.0/', 'Creative Commons Attribution 3.0'),
            ('http://creativecommons.org/licenses/by-nc/3.0/', 'Creative Commons Attribution-NonCommercial 3.0'),
            ('http://creativecommons.org/licenses/by-sa/3.0/', 'Creative Commons Attribution-ShareAlike 3.0')]
CHOOSER = """// Stand-in for the Creative Commons licence chooser: a list of licences in each .cc-widget element,
// and the chooser's result fields cc_js_result_uri, cc_js_result_img and cc_js_result_name.
(function () {
  var licences = %s;
  function field(container, name) {
    var input = document.createElement('input');
    input.type = 'hidden'; input.name = name; input.id = name;
    container.appendChild(input);
    return input;
  }
  function setUp() {
    Array.prototype.forEach.call(document.querySelectorAll('.cc-widget'), function (container) {
      if (container.ccReady) return;
      container.ccReady = true;
      var select = document.createElement('select');
      select.add(new Option('(choose a licence)', ''));
      licences.forEach(function (l) { select.add(new Option(l[1], l[0])); });
      container.appendChild(select);
      var uri = field(container, 'cc_js_result_uri'), img = field(container, 'cc_js_result_img'), name = field(container, 'cc_js_result_name');
      select.addEventListener('change', function () {
        var l = licences[select.selectedIndex - 1];
        uri.value = l ? l[0] : '';
        name.value = l ? l[1] : '';
        img.value = l ? l[0].replace('creativecommons.org/licenses/', 'i.creativecommons.org/l/') + '88x31.png' : '';
      });
    });
  }
  if (document.readyState === 'loading') document.addEventListener('DOMContentLoaded', setUp); else setUp();
})();
""" % json.dumps(LICENCES)


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type='application/xml'):
        data = body.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def drupal(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')
        cookies = dict(c.strip().split('=', 1) for c in (self.headers.get('Cookie') or '').split(';') if '=' in c)
        status, xml = drupal(self.command, query.get('q', [''])[0], body, cookies, query)
        self.reply(status, '<?xml version="1.0" encoding="UTF-8"?>' + xml)

    def do_POST(self):
        if urlsplit(self.path).path.startswith('/eutils/'):
            body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')
            answer = eutils((self.headers.get('SOAPAction') or '').strip('"'), body)
            return self.reply(200 if answer else 500, answer or soap('<soap:Fault/>'), 'text/xml')
        self.drupal()

    def do_GET(self):
        if urlsplit(self.path).path == '/':
            return self.drupal()
        if urlsplit(self.path).path == '/cc/chooser.js':
            return self.reply(200, CHOOSER, 'text/javascript')
        url = urlsplit(self.path)
        parts = [unquote(p) for p in url.path.split('/') if p]
        if len(parts) == 3 and parts[:2] == ['taxon', 'name']:
            per_page = int(parse_qs(url.query).get('perPage', ['10'])[0])
            return self.reply(200, '<?xml version="1.0" encoding="UTF-8"?>' + taxon_names(parts[2], per_page))
        if len(parts) == 3 and parts[0] == 'taxon-service':
            xml = taxon_service(parts[1], parts[2])
            if xml is not None:
                return self.reply(200, '<?xml version="1.0" encoding="UTF-8"?>' + xml)
        self.reply(404, '<error>not found</error>')

    def log_message(self, fmt, *args):
        sys.stderr.write('%s %s\n' % (self.command, self.path))


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8081
    ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()
