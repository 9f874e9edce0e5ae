// Client script of the NavBar control: the item states and the drop-down submenus that
// NavBar.RenderContents writes into its markup.

// Sets the classes of item n's table, left and right cells to "nav_<part>_<state>".
function setNavMState(moduleName, n, state) {
    var parts = ['table', 'left', 'right'];
    for (var i = 0; i < parts.length; i++) {
        var element = document.getElementById(moduleName + '_nav_' + parts[i] + '_' + n);
        if (element) {
            element.className = 'nav_' + parts[i] + '_' + state;
        }
    }
}

function SetNavMOverState(moduleName, n) {
    setNavMState(moduleName, n, 'over');
}

function SetNavMOutState(moduleName, n) {
    setNavMState(moduleName, n, 'normal');
}

function SetNavMDownState(moduleName, n) {
    setNavMState(moduleName, n, 'down');
}

function SetNavMUpState(moduleName, n) {
    setNavMState(moduleName, n, 'over');
}

// Opens item n's submenu just below the clicked li and closes the module's other submenus;
// an item without a submenu goes to its location.
function ShowMenu(moduleName, count, li, n, hasSubMenu, location) {
    if (hasSubMenu != 'TRUE') {
        window.location.href = location;
        return;
    }
    for (var i = 1; i <= count; i++) {
        var other = document.getElementById(moduleName + '_submenu' + i);
        if (other && i != n) {
            HideMenu(other);
        }
    }
    var div = document.getElementById(moduleName + '_submenu' + n);
    if (!div) {
        return;
    }
    var left = 0;
    var top = li.offsetHeight;
    for (var element = li; element; element = element.offsetParent) {
        left += element.offsetLeft;
        top += element.offsetTop;
    }
    div.style.left = left + 'px';
    div.style.top = top + 'px';
    div.style.display = 'block';
}

function HideMenu(div) {
    div.style.display = 'none';
}
