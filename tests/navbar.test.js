// Runs src/Scripts/navbar.js in a vm context with the smallest fake document that it needs.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const path = require('node:path');
const vm = require('node:vm');

function load(ids) {
    const elements = {};
    for (const id of ids) {
        elements[id] = { className: '', style: {}, offsetLeft: 0, offsetTop: 0, offsetHeight: 0, offsetParent: null };
    }
    const context = {
        document: { getElementById: (id) => elements[id] || null },
        window: { location: { href: 'Default.aspx' } },
    };
    vm.runInNewContext(fs.readFileSync(path.join(__dirname, '../src/Scripts/navbar.js'), 'utf8'), context);
    return { context, elements };
}

test('the state functions switch the classes of one item', () => {
    const ids = ['table', 'left', 'right'].flatMap((part) => [1, 2].map((n) => `M_nav_${part}_${n}`));
    const { context, elements } = load(ids);
    const classes = (n) => ['table', 'left', 'right'].map((part) => elements[`M_nav_${part}_${n}`].className);
    context.SetNavMOverState('M', 2);
    assert.deepStrictEqual(classes(2), ['nav_table_over', 'nav_left_over', 'nav_right_over']);
    assert.deepStrictEqual(classes(1), ['', '', '']);
    context.SetNavMDownState('M', 2);
    assert.deepStrictEqual(classes(2), ['nav_table_down', 'nav_left_down', 'nav_right_down']);
    context.SetNavMUpState('M', 2);
    assert.deepStrictEqual(classes(2), ['nav_table_over', 'nav_left_over', 'nav_right_over']);
    context.SetNavMOutState('M', 2);
    assert.deepStrictEqual(classes(2), ['nav_table_normal', 'nav_left_normal', 'nav_right_normal']);
});

test('ShowMenu opens the item\'s submenu below it and closes the others; HideMenu closes it', () => {
    const { context, elements } = load(['M_submenu1', 'M_submenu3']);
    elements.M_submenu1.style.display = 'inline';
    const li = { offsetLeft: 10, offsetTop: 5, offsetHeight: 20, offsetParent: { offsetLeft: 100, offsetTop: 50, offsetParent: null } };
    context.ShowMenu('M', 3, li, 3, 'TRUE', '');
    assert.deepStrictEqual(elements.M_submenu3.style, { left: '110px', top: '75px', display: 'block' });
    assert.strictEqual(elements.M_submenu1.style.display, 'none');
    assert.strictEqual(context.window.location.href, 'Default.aspx');
    context.HideMenu(elements.M_submenu3);
    assert.strictEqual(elements.M_submenu3.style.display, 'none');
});

test('ShowMenu goes to the location of an item without a submenu', () => {
    const { context, elements } = load(['M_submenu2']);
    context.ShowMenu('M', 2, {}, 1, 'FALSE', 'Files.aspx');
    assert.strictEqual(context.window.location.href, 'Files.aspx');
    assert.deepStrictEqual(elements.M_submenu2.style, {});
});
