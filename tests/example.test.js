// Starts example/run on a free loopback port and checks the page and the scripts that it names.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const net = require('node:net');
const path = require('node:path');
const { spawn } = require('node:child_process');

function freePort() {
    return new Promise((resolve) => {
        const server = net.createServer();
        server.listen(0, '127.0.0.1', () => {
            const port = server.address().port;
            server.close(() => resolve(port));
        });
    });
}

async function get(url) {
    const response = await fetch(url);
    return response.ok ? response.text() : null;
}

test('the example site serves Default.aspx with the NavBar and every script', { timeout: 300000 }, async (t) => {
    const port = await freePort();
    const site = spawn('bash', [path.join(__dirname, '../example/run')], {
        env: { ...process.env, PORT: String(port) },
        detached: true,
        stdio: ['ignore', 'ignore', 'inherit'],
    });
    const exited = new Promise((resolve) => site.on('exit', resolve));
    t.after(async () => {
        process.kill(-site.pid, 'SIGTERM');
        await exited;
    });

    const base = `http://127.0.0.1:${port}`;
    let page = null;
    for (let i = 0; i < 240 && page === null; i++) {
        page = await get(`${base}/Default.aspx`).catch(() => null);
        if (page === null) {
            await new Promise((resolve) => setTimeout(resolve, 1000));
        }
    }
    assert.ok(page, 'Default.aspx was not served');

    const xml = fs.readFileSync(path.join(__dirname, '../example/NavBar.xml'), 'utf8');
    for (const [, title] of xml.matchAll(/<Item Title="([^"]*)"/g)) {
        assert.ok(page.includes(`<td class="nav_mid">${title}</td>`), `item ${title}`);
    }
    for (const [, title, url] of xml.matchAll(/<Link Title="([^"]*)" Url="([^"]*)"/g)) {
        assert.ok(page.includes(`<a href="${url}"`) && page.includes(`>${title}</a>`), `link ${title}`);
    }
    const sub = await get(`${base}/Sub/Default.aspx`);
    assert.ok(sub && sub.includes('<td class="nav_mid">Back</td>'), 'Sub/Default.aspx shows Sub/NavBar.xml');

    const scripts = [];
    for (const [, src] of page.matchAll(/<script src="(\/WebResource\.axd\?[^"]*)"/g)) {
        const script = await get(base + src.replace(/&amp;/g, '&'));
        assert.ok(script !== null, `${src} was not served`);
        scripts.push(script);
    }
    const all = scripts.join('\n');
    for (const name of ['SetNavMOverState', 'SetNavMOutState', 'SetNavMDownState', 'SetNavMUpState', 'ShowMenu', 'HideMenu']) {
        assert.ok(all.includes(`function ${name}(`), name);
    }
    for (const name of ['FSOprSupport_1', 'FSOprSupport_1_ForKeyboardEvents', 'FSOprSupport_2', 'FSOprSupport_2_ForKeyboardEvents']) {
        assert.ok(all.includes(`the ${name} control`), name);
    }
});
