using System;
using System.IO;
using Xunit;

public class ProgramTests
{
    static string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        typeof(WindowsInstaller.Installer).Assembly.EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    [Fact]
    public void NoArgumentPrintsUsage()
    {
        Assert.Equal("Usage: UpgradeCodeUninstaller [UpgradeCode GUID] ..." + Environment.NewLine, Run());
    }
}
