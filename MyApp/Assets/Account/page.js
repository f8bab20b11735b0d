// The pages' common script: a form opens hybrid:<form name>?<its fields>; callbacks show what they receive.
function go(form) {
  var query = new URLSearchParams(new FormData(form)).toString();
  location.href = 'hybrid:' + form.getAttribute('name') + (query ? '?' + query : '');
  return false;
}
function show(id, html) { document.getElementById(id).innerHTML = html; }
function text(value) {
  var div = document.createElement('div');
  div.textContent = value == null ? '' : String(value);
  return div.innerHTML;
}
function Error(msg) { show('message', '<b>' + text(msg) + '</b>'); }
function Success(msg) { show('message', text(msg)); }
