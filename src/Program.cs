/*
 * Uninstalls every Windows Installer product tied to each upgrade code passed on the command line,
 * without showing installer UI. One installer object is created and set to silent mode before the
 * loop. Each argument is brace-wrapped, its related product codes are looked up, and each product
 * is set to absent.
 */
using System;

namespace UpgradeCodeUninstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: UpgradeCodeUninstaller [UpgradeCode GUID] ...");
                return;
            }

            // Uses the registered ProgID when it resolves, otherwise falls back to the interop
            // type.
            Type installerType = Type.GetTypeFromProgID("WindowsInstaller.Installer") ?? typeof(WindowsInstaller.Installer);
            WindowsInstaller.Installer installer = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);
            installer.UILevel = WindowsInstaller.MsiUILevel.msiUILevelNone;

            foreach (string arg in args)
            {
                try
                {
                    string s = arg;
                    // Braces are added only where missing, so "ABC" and "{ABC}" both become
                    // "{ABC}".
                    if (!s.StartsWith("{"))
                    {
                        s = '{' + s;
                    }
                    if (!s.EndsWith("}"))
                    {
                        s += '}';
                    }
                    WindowsInstaller.StringList productCodes = installer.RelatedProducts[s];
                    foreach (string productCode in productCodes)
                    {
                        // Setting the state to absent removes the product.
                        installer.ConfigureProduct(productCode, 0, WindowsInstaller.MsiInstallState.msiInstallStateAbsent);
                    }
                }
                catch (Exception e)
                {
                    // Errors are caught per argument, so one failed code does not stop the
                    // remaining ones.
                    Console.WriteLine(String.Format("Unable to uninstall {0}. The following error occurred: {1}", arg, e.Message));
                }
            }
        }
    }
}
