#!/usr/bin/env python3
# Stand-in for the NAV Online Számla v3 API (invoiceService/v3/queryInvoiceDigest and queryInvoiceData).
# It answers from the invoice data XML files (InvoiceData, OSA 3.0 data schema; *.xml, or *.xml.gz sent
# as compressed) in the folder it is given. The direction is decided by the requesting user's tax number:
# OUTBOUND = the supplier's, INBOUND = the customer's. Requests it cannot answer get a GeneralErrorResponse.
# Usage: python3 nav_server.py --dir FOLDER [--port 8383] [--page-size 100] [--login L --password P --signkey K]
import argparse, base64, datetime, gzip, hashlib, math, os, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

API = 'http://schemas.nav.gov.hu/OSA/3.0/api'
COMMON = 'http://schemas.nav.gov.hu/NTCA/1.0/common'
MAX_DAYS = 35


def ln(e):
    return e.tag.rsplit('}', 1)[-1]


def find(e, path):
    """Child by local-name path ('a/b/c'), any namespace."""
    for name in path.split('/'):
        if e is None:
            return None
        e = next((c for c in e if ln(c) == name), None)
    return e


def text(e, path):
    e = find(e, path)
    return e.text.strip() if e is not None and e.text else None


class NavError(Exception):
    def __init__(self, code, message, status=400):
        super().__init__(message)
        self.code, self.message, self.status = code, message, status


def load_invoices(folder):
    invoices = []
    for name in sorted(os.listdir(folder)):
        path = os.path.join(folder, name)
        if not (name.endswith('.xml') or name.endswith('.xml.gz')):
            continue
        raw = open(path, 'rb').read()
        compressed = name.endswith('.gz')
        root = ET.fromstring(gzip.decompress(raw) if compressed else raw)
        inv = find(root, 'invoiceMain/invoice')
        head = find(inv, 'invoiceHead')
        supplier = find(head, 'supplierInfo')
        cust_tax = find(head, 'customerInfo/customerVatData/customerTaxNumber')
        detail = find(head, 'invoiceDetail')
        summary = find(inv, 'invoiceSummary/summaryNormal')
        if summary is None:
            summary = find(inv, 'invoiceSummary/summarySimplified')
        invoices.append({
            'raw': raw, 'compressed': compressed,
            'invoiceNumber': text(root, 'invoiceNumber'),
            'invoiceIssueDate': text(root, 'invoiceIssueDate'),
            'invoiceOperation': 'MODIFY' if find(inv, 'invoiceReference') is not None else 'CREATE',
            'invoiceCategory': text(detail, 'invoiceCategory'),
            'supplierTaxNumber': text(supplier, 'supplierTaxNumber/taxpayerId'),
            'supplierGroupMemberTaxNumber': text(supplier, 'groupMemberTaxNumber/taxpayerId'),
            'supplierName': text(supplier, 'supplierName'),
            'customerTaxNumber': text(cust_tax, 'taxpayerId'),
            'customerGroupMemberTaxNumber': text(cust_tax, 'groupMemberTaxNumber/taxpayerId'),
            'customerName': text(head, 'customerInfo/customerName'),
            'paymentMethod': text(detail, 'paymentMethod'),
            'invoiceDeliveryDate': text(detail, 'invoiceDeliveryDate'),
            'currency': text(detail, 'currencyCode'),
            'invoiceNetAmount': text(summary, 'invoiceNetAmount'),
            'invoiceVatAmount': text(summary, 'invoiceVatAmount'),
        })
    return invoices


DIGEST_FIELDS = ['invoiceNumber', 'invoiceOperation', 'invoiceCategory', 'invoiceIssueDate', 'supplierTaxNumber',
                 'supplierGroupMemberTaxNumber', 'supplierName', 'customerTaxNumber', 'customerGroupMemberTaxNumber',
                 'customerName', 'paymentMethod', 'invoiceDeliveryDate', 'currency', 'invoiceNetAmount',
                 'invoiceVatAmount']


def elem(name, value):
    return '' if value is None else f'<{name}>{escape(str(value))}</{name}>'


def header_xml():
    now = datetime.datetime.now(datetime.timezone.utc).strftime('%Y-%m-%dT%H:%M:%S.%f')[:-3] + 'Z'
    return (f'<common:header><common:requestId>{uuid.uuid4().hex[:30]}</common:requestId><common:timestamp>{now}'
            '</common:timestamp><common:requestVersion>3.0</common:requestVersion><common:headerVersion>1.0'
            '</common:headerVersion></common:header>')


def response(root, result, body):
    return (f'<?xml version="1.0" encoding="UTF-8"?><{root} xmlns="{API}" xmlns:common="{COMMON}">'
            f'{header_xml()}<common:result>{result}</common:result>{body}</{root}>')


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        try:
            body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
            try:
                req = ET.fromstring(body.decode('utf-8-sig'))
            except ET.ParseError as e:
                raise NavError('INVALID_REQUEST', f'Hibás XML: {e}')
            user = self.check_user(req)
            op = self.path.rstrip('/').rsplit('/', 1)[-1]
            if not self.path.startswith('/invoiceService/v3/') or req.tag != f'{{{API}}}{op[0].upper()}{op[1:]}Request':
                raise NavError('INVALID_REQUEST', f'Ismeretlen művelet: {self.path} / {req.tag}', 404)
            invoices = load_invoices(self.server.folder)
            out = self.digest(req, user, invoices) if op == 'queryInvoiceDigest' else self.data(req, user, invoices)
            self.send(200, out)
        except NavError as e:
            result = f'<common:funcCode>ERROR</common:funcCode>{elem("common:errorCode", e.code)}{elem("common:message", e.message)}'
            tech = ('<technicalValidationMessages><common:validationResultCode>ERROR</common:validationResultCode>'
                    f'{elem("common:validationErrorCode", e.code)}{elem("common:message", e.message)}'
                    '</technicalValidationMessages>') if e.code == 'INVALID_REQUEST' else ''
            self.send(e.status, response('GeneralErrorResponse', result, tech))

    def check_user(self, req):
        user = req.find(f'{{{COMMON}}}user')
        request_id, timestamp = text(req, 'header/requestId'), text(req, 'header/timestamp')
        if user is None or not request_id or not timestamp or not text(user, 'taxNumber'):
            raise NavError('INVALID_REQUEST', 'Hiányzó fejléc vagy felhasználó adat')
        s = self.server
        if s.login is not None:
            pw = hashlib.sha512(s.password.encode()).hexdigest().upper()
            if text(user, 'login') != s.login or text(user, 'passwordHash') != pw:
                raise NavError('INVALID_SECURITY_USER', 'Helytelen authentikációs adatok', 401)
            ts = timestamp[:19].replace('-', '').replace('T', '').replace(':', '')
            sig = hashlib.sha3_512((request_id + ts + s.signkey).encode()).hexdigest().upper()
            if text(user, 'requestSignature') != sig:
                raise NavError('INVALID_REQUEST_SIGNATURE', 'Helytelen kérés aláírás', 401)
        return text(user, 'taxNumber')

    @staticmethod
    def ours(i, side, tax):
        return tax in (i[side + 'TaxNumber'], i[side + 'GroupMemberTaxNumber'])

    @staticmethod
    def direction(req, path):
        d = text(req, path)
        if d not in ('OUTBOUND', 'INBOUND'):
            raise NavError('INVALID_REQUEST', f'Érvénytelen invoiceDirection: {d}')
        return 'supplier' if d == 'OUTBOUND' else 'customer'

    def digest(self, req, tax, invoices):
        side = self.direction(req, 'invoiceDirection')
        dates = find(req, 'invoiceQueryParams/mandatoryQueryParams/invoiceIssueDate')
        try:
            d_from = datetime.date.fromisoformat(text(dates, 'dateFrom'))
            d_to = datetime.date.fromisoformat(text(dates, 'dateTo'))
            page = int(text(req, 'page'))
        except (TypeError, ValueError):
            raise NavError('INVALID_REQUEST', 'Hiányzó vagy hibás page / invoiceIssueDate')
        if d_from > d_to or (d_to - d_from).days >= MAX_DAYS or page < 1:
            raise NavError('INVALID_REQUEST', f'A dátum intervallum legfeljebb {MAX_DAYS} nap lehet')
        hits = sorted((i for i in invoices if self.ours(i, side, tax)
                       and d_from <= datetime.date.fromisoformat(i['invoiceIssueDate']) <= d_to),
                      key=lambda i: (i['invoiceIssueDate'], i['invoiceNumber']))
        size = self.server.page_size
        pages = math.ceil(len(hits) / size)
        digests = ''.join('<invoiceDigest>' + ''.join(elem(f, i[f]) for f in DIGEST_FIELDS) + '</invoiceDigest>'
                          for i in hits[(page - 1) * size:page * size])
        return response('QueryInvoiceDigestResponse', '<common:funcCode>OK</common:funcCode>',
                        f'<invoiceDigestResult><currentPage>{page}</currentPage><availablePage>{pages}'
                        f'</availablePage>{digests}</invoiceDigestResult>')

    def data(self, req, tax, invoices):
        side = self.direction(req, 'invoiceNumberQuery/invoiceDirection')
        number = text(req, 'invoiceNumberQuery/invoiceNumber')
        supplier = text(req, 'invoiceNumberQuery/supplierTaxNumber')
        if not number:
            raise NavError('INVALID_REQUEST', 'Hiányzó invoiceNumber')
        hit = next((i for i in invoices if self.ours(i, side, tax) and i['invoiceNumber'] == number
                    and (supplier is None or i['supplierTaxNumber'] == supplier)), None)
        body = '' if hit is None else (
            f'<invoiceDataResult><invoiceData>{base64.b64encode(hit["raw"]).decode()}</invoiceData>'
            f'<compressedContentIndicator>{str(hit["compressed"]).lower()}</compressedContentIndicator>'
            '</invoiceDataResult>')
        return response('QueryInvoiceDataResponse', '<common:funcCode>OK</common:funcCode>', body)

    def send(self, status, xml):
        data = xml.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/xml;charset=UTF-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    p = argparse.ArgumentParser(description='NAV Online Számla v3 stand-in')
    p.add_argument('--dir', required=True)
    p.add_argument('--port', type=int, default=8383)
    p.add_argument('--page-size', type=int, default=100)
    p.add_argument('--login')
    p.add_argument('--password', default='')
    p.add_argument('--signkey', default='')
    a = p.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    server.folder, server.page_size = a.dir, a.page_size
    server.login, server.password, server.signkey = a.login, a.password, a.signkey
    print(f'NAV stand-in listening on http://127.0.0.1:{a.port}/ serving {a.dir}', flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
