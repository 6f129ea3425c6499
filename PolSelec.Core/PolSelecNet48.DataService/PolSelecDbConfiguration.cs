namespace PolSelecNet48.DataService
{
    using System.Data.Entity;
    using Devart.Data.SQLite;

    /// <summary>
    /// EF6-Konfiguration für DbContextPolSelec (von EF im selben Assembly gefunden): registriert den
    /// Stand-in für Devart dotConnect for SQLite unter Devarts Invariant Name "Devart.Data.SQLite".
    /// Die ausgelieferte PolSelec.db wird nur gelesen, nie von EF angelegt: kein Datenbank-Initialisierer.
    /// </summary>
    public class PolSelecDbConfiguration : DbConfiguration
    {
        /// <summary>
        /// The provider factory and the provider services are registered under this one name, so
        /// both lookups depend on it.
        /// </summary>
        public const string ProviderInvariantName = "Devart.Data.SQLite";

        public PolSelecDbConfiguration()
        {
            SetProviderFactory(ProviderInvariantName, SQLiteProviderFactory.Instance);
            SetProviderServices(ProviderInvariantName, SQLiteProviderServices.Instance);
            // Passing null switches database initialization off for this context.
            SetDatabaseInitializer<DbContextPolSelec>(null);
        }
    }
}
