/*
 * Carries the software-usage record, and with it the user type.
 */
namespace Telvibex.Common.App.DataExchange
{
    using Telvibex.Datamodel.CustomerRelation;

    public class AppUserSettings
    {
        public SoftwareNutzung SoftwareNutzung { get; set; }
    }
}
