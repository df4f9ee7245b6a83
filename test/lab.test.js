const test = require("node:test");
const assert = require("node:assert");
const fs = require("node:fs");
const path = require("node:path");
const { JSDOM } = require("jsdom");

const src = path.join(__dirname, "..", "src");

test("App.xaml starts a window that the project holds", () => {
    const uri = fs.readFileSync(path.join(src, "App.xaml"), "utf8").match(/StartupUri="([^"]+)"/)[1];
    assert.match(fs.readFileSync(path.join(src, uri), "utf8"), /^<Window /);
});

test("the built page beside the program shows the greeting and each event in order", () => {
    const output = path.join(src, "bin", "Debug", "net8.0-windows");
    assert.ok(fs.existsSync(path.join(output, "MorseConfiguratorGUI.dll")));
    const { window } = new JSDOM(fs.readFileSync(path.join(output, "CommandKeyLab.html"), "utf8"), {
        runScripts: "dangerously",
        beforeParse: (w) => { w.chrome = { webview: new w.EventTarget() }; },
    });
    // Strings as PostWebMessageAsString carries them, composed as the C# methods do
    const post = (data) => window.chrome.webview.dispatchEvent(new window.MessageEvent("message", { data }));
    post("HELLO_FROM_WPF");
    post('{"type":"MORSE","input":"DIT","state":"DOWN"}');
    post('{"type":"PADDLE","which":"LEFT","state":"PRESSED"}');
    post('{"type":"MORSE","input":"DAH","state":"UP"}');
    post('{"type":"PADDLE","which":"RIGHT","state":"RELEASED"}');

    const doc = window.document;
    assert.match(doc.getElementById("status").textContent, /Greeted by the WPF host/);
    assert.deepStrictEqual([...doc.querySelectorAll("#events li")].map((li) => li.textContent),
        ["MORSE input DIT DOWN", "PADDLE LEFT PRESSED", "MORSE input DAH UP", "PADDLE RIGHT RELEASED"]);
});
