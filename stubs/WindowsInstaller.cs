// A stand-in for the Windows Installer, which only Windows has. The installed products are the lines
// "{UpgradeCode} {ProductCode}" of the plain text file named by the environment variable INSTALLED_PRODUCTS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WindowsInstaller
{
    public enum MsiUILevel { msiUILevelNone = 2 }

    public enum MsiInstallState { msiInstallStateAbsent = 2 }

    public class StringList : List<string> { }

    public class Installer
    {
        static string Products => Environment.GetEnvironmentVariable("INSTALLED_PRODUCTS");

        public MsiUILevel UILevel { get; set; }

        // Indexed by upgrade code, as installer.RelatedProducts[upgradeCode].
        public Installer RelatedProducts => this;

        public StringList this[string upgradeCode]
        {
            get
            {
                Guid code = Guid.ParseExact(upgradeCode, "B");
                StringList productCodes = new StringList();
                productCodes.AddRange(File.ReadAllLines(Products).Select(l => l.Split(' ')).Where(p => Guid.Parse(p[0]) == code).Select(p => p[1]));
                return productCodes;
            }
        }

        public void ConfigureProduct(string productCode, int installLevel, MsiInstallState installState)
        {
            Guid code = Guid.Parse(productCode);
            File.WriteAllLines(Products, File.ReadAllLines(Products).Where(l => Guid.Parse(l.Split(' ')[1]) != code));
        }
    }
}
