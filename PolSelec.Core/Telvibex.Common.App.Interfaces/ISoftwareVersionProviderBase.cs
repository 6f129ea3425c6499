/*
 * Contract for reading or switching demo mode and observing its changes.
 */
namespace Telvibex.Common.App.Interfaces
{
    using System;

    public interface ISoftwareVersionProviderBase
    {
        event Action<bool> OnIsDemoVersionChanged;

        bool IsDemoVersion { get; set; }
    }
}
