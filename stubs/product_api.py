#!/usr/bin/env python3
"""STAND-IN for the product API's ItemLookup (the server that AmazonApiHelper.FetchPrices calls).

Usage: python3 stubs/product_api.py PORT CATALOGUE SECRET_KEY
Serves http://127.0.0.1:PORT/onca/xml. Each request re-reads CATALOGUE, one item a line:
    ASIN<TAB>title<TAB>price<TAB>lowest new<TAB>lowest used<TAB>availability
(amounts in cents; an empty amount means none). A request whose Signature is not the
HMAC-SHA256 of its canonical form under SECRET_KEY is refused with 403.
"""
import base64, hashlib, hmac, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl, quote, urlsplit
from xml.sax.saxutils import escape

NS = "http://webservices.amazon.com/AWSECommerceService/2011-08-01"


def signature(secret, host, path, params):
    canonical = "&".join(quote(k, safe="-_.~") + "=" + quote(v, safe="-_.~") for k, v in sorted(params.items()))
    digest = hmac.new(secret.encode(), f"GET\n{host}\n{path}\n{canonical}".encode(), hashlib.sha256).digest()
    return base64.b64encode(digest).decode()


def catalogue(path):
    items = {}
    with open(path, encoding="utf-8") as f:
        for line in f:
            fields = line.rstrip("\n").split("\t")
            if len(fields) == 6:
                items[fields[0]] = fields
    return items


def amount(tag, cents):
    return f"<{tag}><Amount>{cents}</Amount><CurrencyCode>USD</CurrencyCode></{tag}>" if cents else ""


def item_xml(asin, title, price, lowest_new, lowest_used, availability):
    offers = ""
    if price:
        offers = (f"<Offers><Offer><OfferListing>{amount('Price', price)}"
                  f"<Availability>{escape(availability)}</Availability></OfferListing></Offer></Offers>")
    return (f"<Item><ASIN>{escape(asin)}</ASIN><ItemAttributes><Title>{escape(title)}</Title></ItemAttributes>"
            f"<OfferSummary>{amount('LowestNewPrice', lowest_new)}{amount('LowestUsedPrice', lowest_used)}</OfferSummary>"
            f"{offers}</Item>")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        params = dict(parse_qsl(url.query, keep_blank_values=True))
        sent = params.pop("Signature", "")
        if not hmac.compare_digest(sent, signature(SECRET, self.headers.get("Host", "").lower(), url.path, params)):
            return self.answer(403, f'<ItemLookupErrorResponse xmlns="{NS}"><Error><Code>SignatureDoesNotMatch</Code></Error></ItemLookupErrorResponse>')
        items, errors, found = catalogue(CATALOGUE), "", ""
        for asin in params.get("ItemId", "").split(","):
            if asin in items:
                found += item_xml(*items[asin])
            else:
                errors += (f"<Error><Code>AWS.InvalidParameterValue</Code><Message>{escape(asin)} is not a valid value for ItemId."
                           "</Message></Error>")
        self.answer(200, f'<ItemLookupResponse xmlns="{NS}"><Items><Request><IsValid>True</IsValid>'
                         f'{"<Errors>" + errors + "</Errors>" if errors else ""}</Request>{found}</Items></ItemLookupResponse>')

    def answer(self, status, body):
        data = body.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    PORT, CATALOGUE, SECRET = int(sys.argv[1]), sys.argv[2], sys.argv[3]
    HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
