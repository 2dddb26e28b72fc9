const { test } = require("node:test");
const assert = require("node:assert");
const { spawn } = require("node:child_process");
const { chromium } = require("playwright-core");

test("failing fields colour their labels and show callouts", async () =>
{
    const server = spawn(__dirname + "/../example/serve", { detached: true, stdio: "ignore" });
    const browser = await chromium.launch({ executablePath: "/usr/bin/chromium", args: ["--no-sandbox"] });
    try
    {
        const page = await browser.newPage();
        for (let i = 0; !(await page.goto("http://127.0.0.1:8080/Default.aspx").catch(() => null))?.ok(); i++)
        {
            assert(i < 60, "example/serve does not serve the page");
            await page.waitForTimeout(1000);
        }
        const color = (f) => page.locator(`label[for="${f}"]`).evaluate((l) => l.style.color);
        await page.click("#Send");
        assert.deepStrictEqual(await page.locator(".callout").allTextContents(), ["Name is required", "Day is required"]);
        assert.deepStrictEqual([await color("Name"), await color("Day,Month")], ["rgb(192, 0, 0)", "rgb(192, 0, 0)"]);
        await page.click(".callout .close");
        assert.deepStrictEqual(await page.locator(".callout").allTextContents(), ["Day is required"]);
        await page.fill("#Name", "Ann");
        await page.fill("#Month", "4");
        await page.click("#Send");
        assert.deepStrictEqual(await page.locator(".callout").allTextContents(), ["Day is required"]);
        assert.deepStrictEqual([await color("Name"), await color("Day,Month")], ["black", "rgb(192, 0, 0)"]);
    }
    finally
    {
        await browser.close();
        process.kill(-server.pid);
    }
});
