// Stand-in script for the AjaxControlToolkit extenders (see AjaxControlToolkit.cs).
var AjaxControlToolkit = {
    // Shows the watermark text in the empty box, and clears it while the box has the focus or is posted.
    watermark: function (id, o) {
        var box = document.getElementById(id);
        if (!box || !o.text) return;
        function show() { if (box.value === '') { box.value = o.text; box.className += ' ' + (o.cssClass || 'watermark'); box.watermarked = true; } }
        function hide() { if (box.watermarked) { box.value = ''; box.className = box.className.replace(' ' + (o.cssClass || 'watermark'), ''); box.watermarked = false; } }
        box.addEventListener('focus', hide);
        box.addEventListener('blur', show);
        if (box.form) box.form.addEventListener('submit', hide);
        show();
    },
    // Asks the service method for suggestions (prefixText, count, contextKey) and lists them under the box.
    autoComplete: function (id, o) {
        var box = document.getElementById(id);
        if (!box) return;
        var list = document.createElement('ul');
        list.className = 'autocomplete-list';
        list.style.display = 'none';
        box.parentNode.insertBefore(list, box.nextSibling);
        box.addEventListener('keyup', function () {
            if (box.value.length < o.minimum) { list.style.display = 'none'; return; }
            var request = new XMLHttpRequest();
            request.open('POST', o.url);
            request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            request.onload = function () {
                var hints = (JSON.parse(request.responseText).d) || [];
                list.innerHTML = '';
                hints.forEach(function (hint) {
                    var item = document.createElement('li');
                    item.textContent = hint;
                    item.addEventListener('mousedown', function () { box.value = hint; list.style.display = 'none'; });
                    list.appendChild(item);
                });
                list.style.display = hints.length ? '' : 'none';
            };
            request.send(JSON.stringify({ prefixText: box.value, count: o.count, contextKey: o.contextKey }));
        });
        box.addEventListener('blur', function () { setTimeout(function () { list.style.display = 'none'; }, 200); });
    },
    // Collapses and expands the panel from its expand and collapse controls.
    collapsiblePanel: function (id, o) {
        var panel = document.getElementById(id);
        if (!panel) return;
        panel.style.display = o.collapsed ? 'none' : '';
        function bind(controlId, display) {
            var control = controlId && document.getElementById(controlId);
            if (control) control.addEventListener('click', function (e) { e.preventDefault(); panel.style.display = display; });
        }
        bind(o.expand, '');
        bind(o.collapse, 'none');
    }
};
