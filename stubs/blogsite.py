#!/usr/bin/env python3
"""Stand-in for the blog site (plaza.rakuten.co.jp / shop.plaza.rakuten.co.jp) and its image host.

The real site can't be reached from here. This small HTTP server builds the pages the program reads
from blogs.json (blogs, articles, comments) and serves the files in images/. The program is pointed
at it with BLOG_SITE_URL, which replaces the scheme and host of every URL it fetches.

    python3 stubs/blogsite.py [port]        (127.0.0.1, port 8080 by default)
"""
import html
import json
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "blogs.json"), encoding="utf-8") as f:
    BLOGS = json.load(f)

PAGE = '<html><head><meta charset="utf-8"><title>{title}</title></head><body>\n{content}\n</body></html>\n'


def top(blog_id, blog):
    return PAGE.format(title=blog_id, content="<h1>%s のブログ</h1>" % html.escape(blog_id))


def monthly(blog_id, blog, month):
    # その月の記事を新しい順に、odd/even の行で並べる
    rows = []
    articles = sorted((a for a in blog["articles"] if a["no"].startswith(month)), key=lambda a: a["no"], reverse=True)
    for i, a in enumerate(articles):
        rows.append('<tr class="%s"><td>%s</td><td><a href="/%s/diary/detail/%s/">%s</a></td></tr>'
                    % ("odd" if i % 2 == 0 else "even", a["posted"][:10], blog_id, a["no"], a["title"]))
    return PAGE.format(title=month, content='<table class="diaryList">\n%s\n</table>' % "\n".join(rows))


def detail(blog_id, blog, a):
    site = "https://shop.plaza.rakuten.co.jp" if blog["shop"] else "https://plaza.rakuten.co.jp"
    parts = ['<ul class="paging"><li><a href="/%s/">トップ</a></li></ul>' % blog_id,
             '<p class="posted">%s</p>' % a["posted"],
             '<h1 id="contentStart">\n<a href="%s/%s/diary/detail/%s/">%s</a>\n</h1>' % (site, blog_id, a["no"], a["title"])]
    if a["category"]:
        parts.append('<p class="category"><a href="/%s/diary/category?cate_id=1">%s</a></p>' % (blog_id, a["category"]))
    parts.append('<div class="bodytext bodyblog">\n%s\n<div class="trackingSblog"></div></div>' % a["body"])
    # 最終更新の書き方は店長ブログ（status あり）と通常ブログ（改行のあと）で異なる
    if blog["shop"]:
        parts.append('<p class="status">最終更新：%s</p>' % a["updated"])
    else:
        parts.append('<p class="update">最終更新：\n%s</p>' % a["updated"])
    if a["comments"]:
        parts.append('<h3 id="comment">コメント</h3>')
    for c in a["comments"]:
        by = '<a href="%s">%s</a>' % (c["url"], c["author"]) if c["url"] else c["author"]
        parts.append('<div class="eachComment">\n<p class="posted">%s</p>\n<h4>%s</h4>\n<p class="by">%s</p>\n'
                     '<div class="bodyText">%s</div><!-- /div.eachCommenet -->\n</div>' % (c["date"], c["title"], by, c["text"]))
    return PAGE.format(title=a["title"], content="\n".join(parts))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = self.path.split("?")[0]
        name = os.path.basename(path)
        if re.search(r"\.(png|jpe?g|gif|svg)$", name, re.I):
            file = os.path.join(HERE, "images", name)
            if os.path.isfile(file):
                with open(file, "rb") as f:
                    return self.send(200, f.read(), "image/png")
            return self.send(404, b"not found", "text/plain")
        parts = [p for p in path.split("/") if p]
        blog = BLOGS.get(parts[0]) if parts else None
        page = None
        if blog is not None:
            if len(parts) == 1:
                page = top(parts[0], blog)
            elif len(parts) == 4 and parts[1:3] == ["diary", "listMonthly"] and re.fullmatch(r"\d{6}01", parts[3]):
                page = monthly(parts[0], blog, parts[3][:6])
            elif len(parts) == 4 and parts[1:3] == ["diary", "detail"]:
                page = next((detail(parts[0], blog, a) for a in blog["articles"] if a["no"] == parts[3]), None)
        if page is None:
            return self.send(404, "<html><body>ページが見つかりません</body></html>".encode("utf-8"), "text/html; charset=utf-8")
        self.send(200, page.encode("utf-8"), "text/html; charset=utf-8")

    def send(self, code, body, kind):
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
