#!/usr/bin/env bash
# Makes the Key Vault stand-in's self-signed certificate for localhost and has Mono trust it.
set -euo pipefail
cd "$(dirname "$0")"
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
  -addext "subjectAltName=DNS:localhost,IP:127.0.0.1,IP:::1" \
  -keyout localhost.key -out localhost.crt
cert-sync --user localhost.crt
