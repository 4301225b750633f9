/*
 * The agency-wide settings (one row).
 */
using System;

namespace Entities.Admin
{
    /// <summary>
    /// PasswordFrequency below is nullable, so a row can leave it unset, apart from zero.
    /// </summary>
    public class GeneralSetting
    {
        public Guid UID { get; set; }
        public int? PasswordFrequency { get; set; }
        public int MaxUserCount { get; set; }
        public bool AllowCallCenter { get; set; }
    }
}
