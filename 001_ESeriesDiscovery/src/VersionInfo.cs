/*
 * Holds version numbers as const fields; other assemblies inline const values, so they see changes
 * only after rebuilding.
 */
using System;
using System.Windows.Forms;

namespace ESeriesDiscovery
{
    public struct VersionInfo
    {
        public const int Major = 2;
        public const int Minor = 0;
        public const int Build = 10;
        public const UInt32 BuildTime = 0;
        public const UInt32 SvnRevision = 0;

        public const string ProductVersion = "02.00.0000.0";
    }
}
