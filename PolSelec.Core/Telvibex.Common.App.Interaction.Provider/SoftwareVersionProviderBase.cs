/*
 * Tracks the demo state, starting as the inverse of isFullVersion, and notifies subscribers
 * through OnIsDemoVersionChanged only when that state actually changes.
 */
namespace Telvibex.Common.App.Interaction.Provider
{
    using System;
    using Telvibex.Common.App.Interfaces;

    public abstract class SoftwareVersionProviderBase : ISoftwareVersionProviderBase
    {
        private bool _isDemoVersion;

        protected SoftwareVersionProviderBase(bool isFullVersion, string softwareName)
        {
            _isDemoVersion = !isFullVersion;
        }

        public event Action<bool> OnIsDemoVersionChanged;

        public bool IsDemoVersion
        {
            get => _isDemoVersion;
            set
            {
                // An equal value returns early, so handlers see only real changes.
                if (_isDemoVersion == value)
                    return;
                _isDemoVersion = value;
                OnIsDemoVersionChanged?.Invoke(value);
            }
        }
    }
}
