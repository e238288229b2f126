/*
 * Reads a program file's version resource once, when the object is built, and hands out its
 * product version.
 */
using System;
using System.Diagnostics;
using Borland.Delphi;

namespace GetVersionInfoUnit
{
    // The version resource of a program file.
    [TUnitName("GetVersionInfoUnit")]
    public class TVersionInfo
    {
        private FileVersionInfo FInfo;

        public TVersionInfo(string FileName)
        {
            FInfo = FileVersionInfo.GetVersionInfo(FileName);
        }

        public string ProductVersion
        {
            // A missing product version comes back as an empty string, never null.
            get { return FInfo.ProductVersion ?? ""; }
        }
    }
}
