/*
 * Holds the name, version and platform of one installed application.
 */
using System;

namespace JalvaLin
{
    public class InstalledApplicationData
    {
        public String Name { get; set; }
        public Version Version { get; set; }
        public RegistryUtility.Platform Platform { get; set; }
    }
}
