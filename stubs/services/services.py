#!/usr/bin/env python3
# Stand-in for the outside servers the site calls, on 127.0.0.1 (port from argv, default 8081):
# the taxon service (hierarchies, taxon nodes and taxa of a small tree of its own).
# Not the real services: a plain replacement that answers what the site sends and reads.
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote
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


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type='application/xml'):
        data = body.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        parts = [unquote(p) for p in urlsplit(self.path).path.split('/') if p]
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
