#!/usr/bin/env bash
# Makes the Key Vault stand-in's self-signed certificate for localhost and has Mono trust it.
# cert-sync makes the user store hold just this certificate, and names its files after the subject,
# so each certificate gets a subject of its own: one with the subject of an earlier one would be
# deleted again as that earlier one is dropped.
set -euo pipefail
cd "$(dirname "$0")"
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/OU=Key Vault stand-in $(date +%s%N)" \
  -addext "subjectAltName=DNS:localhost,IP:127.0.0.1,IP:::1" \
  -keyout localhost.key -out localhost.crt
cert-sync --user localhost.crt
