/*
 * Describes a released software update and reports through ValidForUpdate whether every required
 * field is set.
 */
using System;

namespace Telvibex.Common.App.DataExchange
{
    public class UpdateInfo
    {
        public DateTime ReleaseDate { get; set; }
        public string ReleaseVersion { get; set; }
        public string SoftwareName { get; set; }
        public Boolean ZipFileExists { get; set; }

        public Boolean ValidForUpdate()
        {
            // True only if name and version hold non-whitespace text, ReleaseDate isn't
            // DateTime.MinValue, and ZipFileExists is set.
            return !string.IsNullOrWhiteSpace(SoftwareName) &&
                   !string.IsNullOrWhiteSpace(ReleaseVersion) &&
                   ReleaseDate != default &&
                   ZipFileExists;
        }
    }
}
