/*
 * Builds a software-version provider for a given name, always passing false as the base
 * constructor's first argument.
 */
using Telvibex.Common.App.Interaction.Provider;

namespace PolSelec.Helper
{
    public class SoftwareVersionProvider : SoftwareVersionProviderBase
    {
        public SoftwareVersionProvider(string softwareName) : base(false, softwareName)
        {
        }
    }
}
