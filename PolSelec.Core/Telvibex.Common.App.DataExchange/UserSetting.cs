/*
 * Stores a setting value as text alongside its Type and an optional last-updated time.
 */
using System;

namespace Telvibex.Common.App.DataExchange
{
    public class UserSetting
    {
        public string Key { get; set; }
        public Type Type { get; set; }
        public string Value { get; set; }
        public DateTime? Updated { get; set; }
    }
}
