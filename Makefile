# ブログデータバックアップ: ビルド、テスト、インストール、起動
# ブログサイトの代役（stubs/blogsite.py）を 127.0.0.1 に立て、BLOG_SITE_URL でプログラムをそこへ向ける
PORT ?= 8089
SITE = BLOG_SITE_URL=http://127.0.0.1:$(PORT)
DATA = $(HOME)/.local/share/KandaSystem/BlogDataBackup

build:
	xbuild /nologo /v:minimal tests/BlogDataBackup.Tests.csproj

test: build
	python3 stubs/blogsite.py $(PORT) & stub=$$!; sleep 1; \
	HOME=$$(mktemp -d) MONO_IOMAP=all $(SITE) xvfb-run -a nunit-console -nologo -noshadow tests/bin/BlogDataBackup.Tests.dll; \
	rc=$$?; kill $$stub; exit $$rc

# インストーラと同じく、出荷時の利用履歴ファイルを置く（既にあれば置き換えない）
install: build
	mkdir -p $(DATA) && cp -n src/bdbdat.bin $(DATA)/

run: build
	python3 stubs/blogsite.py $(PORT) & stub=$$!; sleep 1; \
	MONO_IOMAP=all $(SITE) $(if $(DISPLAY),,xvfb-run -a) mono src/bin/BlogDataBackup.exe; \
	kill $$stub

.PHONY: build test install run
