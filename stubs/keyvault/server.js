// Stand-in for Azure Key Vault's secrets API, which cannot be had on this machine. It serves the
// calls that the Key Vault secrets SDK makes from a JSON data file of secret names and values that
// its caller gives it, over HTTPS on loopback with the certificate that make-certificate.sh made:
//   GET /secrets                     lists every secret with its id and enabled attribute
//   GET /secrets/{name}[/{version}]  gets one secret; 404 for an unknown name or version
// It answers every request directly, with no sign-in challenge, so a client needs no token.
// Usage: node server.js DATA_FILE [PORT]; it prints the port it listens on.
'use strict';
const crypto = require('crypto');
const fs = require('fs');
const https = require('https');
const path = require('path');

const [dataFile, port = '0'] = process.argv.slice(2);
const secrets = JSON.parse(fs.readFileSync(dataFile, 'utf8'));
const versionOf = (name) => crypto.createHash('sha256').update(name + '\n' + secrets[name]).digest('hex').slice(0, 32);

function send(response, status, body) {
  response.writeHead(status, { 'Content-Type': 'application/json; charset=utf-8' });
  response.end(JSON.stringify(body));
}

function handle(request, response) {
  const base = 'https://' + request.headers.host;
  const [collection, name, version] = new URL(request.url, base).pathname.split('/').filter(Boolean);
  if (request.method !== 'GET' || collection !== 'secrets') {
    return send(response, 404, { error: { code: 'NotFound', message: 'Only GET /secrets is served.' } });
  }
  if (name === undefined) {
    const value = Object.keys(secrets).map((secret) => ({ id: `${base}/secrets/${secret}`, attributes: { enabled: true } }));
    return send(response, 200, { value, nextLink: null });
  }
  if (!Object.prototype.hasOwnProperty.call(secrets, name) || (version !== undefined && version !== versionOf(name))) {
    return send(response, 404, { error: { code: 'SecretNotFound', message: `A secret with (name/id) ${name} was not found in this key vault.` } });
  }
  send(response, 200, { value: secrets[name], id: `${base}/secrets/${name}/${versionOf(name)}`, attributes: { enabled: true } });
}

const options = {
  key: fs.readFileSync(path.join(__dirname, 'localhost.key')),
  cert: fs.readFileSync(path.join(__dirname, 'localhost.crt')),
};
const server = https.createServer(options, handle).listen(Number(port), '127.0.0.1', () => {
  console.log(server.address().port);
});
