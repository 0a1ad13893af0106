/*
 * Runs the program's entry point in-process with console output captured, against the stub
 * installer whose product list is a temporary file; one test checks the usage text, the other that
 * products under two upgrade codes are removed while a bad argument is reported and skipped.
 */
using System;
using System.IO;
using Xunit;

public class ProgramTests
{
    static string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Main takes a string array, so args is wrapped as its single invocation argument.
        typeof(WindowsInstaller.Installer).Assembly.EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    [Fact]
    public void NoArgumentPrintsUsage()
    {
        Assert.Equal("Usage: UpgradeCodeUninstaller [UpgradeCode GUID] ..." + Environment.NewLine, Run());
    }

    [Fact]
    public void UninstallsRelatedProductsAndGoesOnAfterAnError()
    {
        string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString("B"), c = Guid.NewGuid().ToString("B");
        string kept = c + " " + Guid.NewGuid().ToString("B");
        string products = Path.GetTempFileName();
        // Two lines carry a in different letter case; the stub compares parsed Guids, so both
        // match.
        File.WriteAllLines(products, new[] { "{" + a + "} " + Guid.NewGuid().ToString("B"), b + " " + Guid.NewGuid().ToString("B"), kept, "{" + a.ToUpper() + "} " + Guid.NewGuid().ToString("B") });
        Environment.SetEnvironmentVariable("INSTALLED_PRODUCTS", products);

        string output = Run(a, "bad", b);

        // Only c was never passed, so its line alone remains.
        Assert.Equal(new[] { kept }, File.ReadAllLines(products));
        Assert.StartsWith("Unable to uninstall bad.", output);
        File.Delete(products);
    }
}
