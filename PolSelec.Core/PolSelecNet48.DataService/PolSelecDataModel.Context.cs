/*
 * Opens an Entity Framework 6 context on an SQLCipher-encrypted SQLite file through the Devart
 * provider, and maps the relationships between its entity sets. Callers set the two static cipher
 * values first, because each new context reads them when its constructor builds the connection
 * string. EF then calls OnModelCreating once per application domain and caches the model it builds
 * from the sets and fluent rules below. Proxies and lazy loading are off, so related rows are
 * filled in only when a query asks for them.
 */
namespace PolSelecNet48.DataService
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using Devart.Data.SQLite;
    using System.Data.Common;
    using PolSelec.DataModel.Core;

    public class DbContextPolSelec : DbContext
    {
        /// <summary>
        /// Static fields are shared by every instance, so a change affects only contexts created
        /// afterwards; already open contexts keep the connection they were built with.
        /// </summary>
        private static string cipherLicenceKey;
        private static string cipherPassword;

        /// <summary>
        /// The connection string is concatenated here at construction time, and the true argument
        /// makes the context own the SQLiteConnection, so disposing the context also disposes the
        /// connection.
        /// </summary>
        public DbContextPolSelec()
            : base(new SQLiteConnection(@"Data Source=|DataDirectory|PolSelec.db;Encryption=SQLCipher;password="+ cipherPassword +";Encryption License Key="+cipherLicenceKey+""), true)
        {
            // Entities come back as plain instances of the model classes rather than generated
            // subclasses, and navigation properties stay unset unless the query uses Include or
            // the caller loads them explicitly.
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Must be assigned before the first DbContextPolSelec is constructed; the value is only
        /// read by the constructor.
        /// </summary>
        public static string CipherLicenceKey
        {
            get => cipherLicenceKey; set => cipherLicenceKey = value;
        }

        public static string CipherPassword
        {
            get => cipherPassword; set => cipherPassword = value;
        }

        /// <summary>
        /// EF discovers the entity types from these properties, and each set gets a table named
        /// after its entity class because pluralizing is removed below.
        /// </summary>
        public virtual DbSet<AbhaengigkeitsWertes> AbhaengigkeitsWertes { get; set; }
        public virtual DbSet<AuswahlFormstoffZuordnungen> AuswahlFormstoffZuordnungen { get; set; }
        public virtual DbSet<Auswahlkriterien> Auswahlkriterien { get; set; }
        public virtual DbSet<Dokumente> Dokumente { get; set; }
        public virtual DbSet<Einheiten> Einheiten { get; set; }
        public virtual DbSet<EinsatzAnforderungen> EinsatzAnforderungen { get; set; }
        public virtual DbSet<Ferigungsverfahrens> Ferigungsverfahrens { get; set; }
        public virtual DbSet<FormmasseZusatzStoffs> FormmasseZusatzStoffs { get; set; }
        public virtual DbSet<FormStoffe> FormStoffe { get; set; }
        public virtual DbSet<HandelsProdukte> HandelsProdukte { get; set; }
        public virtual DbSet<Hersteller> Hersteller { get; set; }
        public virtual DbSet<KlimaImageAssignments> KlimaImageAssignments { get; set; }
        public virtual DbSet<KlimaZonenDaten> KlimaZonenDaten { get; set; }
        public virtual DbSet<Normen> Normen { get; set; }
        public virtual DbSet<PolSelecFormStoffe> PolSelecFormStoffe { get; set; }
        public virtual DbSet<Polymere> Polymere { get; set; }
        public virtual DbSet<PropertyChanges> PropertyChanges { get; set; }
        public virtual DbSet<Stoffeigenschaften> Stoffeigenschaften { get; set; }
        public virtual DbSet<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
        public virtual DbSet<SystemConfigurations> SystemConfigurations { get; set; }
        public virtual DbSet<VerarbeitungsEigenschafts> VerarbeitungsEigenschafts { get; set; }
        public virtual DbSet<VerarbeitungsEigenschaftsWerts> VerarbeitungsEigenschaftsWerts { get; set; }
        public virtual DbSet<ZusatzStoffAnteils> ZusatzStoffAnteils { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would pluralize class names into table names, so for example the
            // Hersteller entity would no longer map to a table named Hersteller.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Required relationships make the foreign key non-nullable and, under EF6's default
            // cascade convention, deleting an Auswahlkriterien row also deletes its
            // AuswahlFormstoffZuordnungen.
            modelBuilder.Entity<Auswahlkriterien>()
                .HasMany(e => e.AuswahlFormstoffZuordnungen)
                .WithRequired(e => e.Auswahlkriterien)
                .HasForeignKey(e => e.AuswahlKriterium_Id);

            // Self-reference forming a tree: Auswahlkriterien1 holds the children and
            // Auswahlkriterien2 the parent, and a root node has a null Parent_Id because the
            // parent is optional.
            modelBuilder.Entity<Auswahlkriterien>()
                .HasMany(e => e.Auswahlkriterien1)
                .WithOptional(e => e.Auswahlkriterien2)
                .HasForeignKey(e => e.Parent_Id);

            // The left key column refers to Auswahlkriterien, the entity being configured, and the
            // right key column refers to EinsatzAnforderungen; the join table name and both column
            // names must match the existing database file.
            modelBuilder.Entity<Auswahlkriterien>()
                .HasMany(e => e.EinsatzAnforderungen)
                .WithMany(e => e.Auswahlkriterien)
                .Map(m => m.ToTable("EinsatzAnforderungKnoten2AuswahlKriterien").MapLeftKey("AuswahlKriterienId").MapRightKey("EinsatzAnforderungenId"));

            modelBuilder.Entity<Dokumente>()
                .HasMany(e => e.KlimaImageAssignments)
                .WithRequired(e => e.Dokumente)
                .HasForeignKey(e => e.Image_Id);

            // Both this and the next rule use a column called Einheit_Id, but on different
            // dependent tables, so they are separate relationships.
            modelBuilder.Entity<Einheiten>()
                .HasMany(e => e.VerarbeitungsEigenschafts)
                .WithOptional(e => e.Einheiten)
                .HasForeignKey(e => e.Einheit_Id);

            modelBuilder.Entity<Einheiten>()
                .HasMany(e => e.Stoffeigenschaften)
                .WithOptional(e => e.Einheiten)
                .HasForeignKey(e => e.Einheit_Id);

            modelBuilder.Entity<EinsatzAnforderungen>()
                .HasMany(e => e.EinsatzAnforderungen1)
                .WithOptional(e => e.EinsatzAnforderungen2)
                .HasForeignKey(e => e.Parent_Id);

            modelBuilder.Entity<Ferigungsverfahrens>()
                .HasMany(e => e.PropertyChanges)
                .WithOptional(e => e.Ferigungsverfahrens)
                .HasForeignKey(e => e.FertigungsVerfahren_Id);

            modelBuilder.Entity<Ferigungsverfahrens>()
                .HasMany(e => e.VerarbeitungsEigenschafts)
                .WithOptional(e => e.Ferigungsverfahrens)
                .HasForeignKey(e => e.FertigungsVerfahren_Id);

            // Optional relationships keep the foreign key nullable; deleting the principal sets
            // the foreign key of loaded dependents to null instead of deleting them.
            modelBuilder.Entity<FormmasseZusatzStoffs>()
                .HasMany(e => e.ZusatzStoffAnteils)
                .WithOptional(e => e.FormmasseZusatzStoffs)
                .HasForeignKey(e => e.FormmasseZusatzStoff_Id);

            modelBuilder.Entity<FormmasseZusatzStoffs>()
                .HasMany(e => e.StoffEigenschaftswerte)
                .WithOptional(e => e.FormmasseZusatzStoffs)
                .HasForeignKey(e => e.FormmasseZusatzStoff_Id);

            // PropertyChanges must belong to a FormStoffe row, while its links to
            // Ferigungsverfahrens, Stoffeigenschaften and VerarbeitungsEigenschafts below are all
            // optional.
            modelBuilder.Entity<FormStoffe>()
                .HasMany(e => e.PropertyChanges)
                .WithRequired(e => e.FormStoffe)
                .HasForeignKey(e => e.FormStoff_Id);

            modelBuilder.Entity<FormStoffe>()
                .HasMany(e => e.VerarbeitungsEigenschaftsWerts)
                .WithOptional(e => e.FormStoffe)
                .HasForeignKey(e => e.FormStoff_Id);

            modelBuilder.Entity<FormStoffe>()
                .HasMany(e => e.ZusatzStoffAnteils)
                .WithOptional(e => e.FormStoffe)
                .HasForeignKey(e => e.FormStoff_Id);

            modelBuilder.Entity<FormStoffe>()
                .HasMany(e => e.StoffEigenschaftswerte)
                .WithOptional(e => e.FormStoffe)
                .HasForeignKey(e => e.FormStoff_Id);

            // The FormstoffId column of this join table refers to PolSelecFormStoffe, not to
            // FormStoffe.
            modelBuilder.Entity<HandelsProdukte>()
                .HasMany(e => e.PolSelecFormStoffe)
                .WithMany(e => e.HandelsProdukte)
                .Map(m => m.ToTable("HandelsProdukt2Formstoff").MapLeftKey("HandelsProduktId").MapRightKey("FormstoffId"));

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.HandelsProdukte)
                .WithOptional(e => e.Hersteller)
                .HasForeignKey(e => e.Hersteller_Id);

            // Normen is the principal of four relationships, each through a differently named
            // foreign key column on its dependent.
            modelBuilder.Entity<Normen>()
                .HasMany(e => e.FormStoffe)
                .WithOptional(e => e.Normen)
                .HasForeignKey(e => e.Norm_Id);

            modelBuilder.Entity<Normen>()
                .HasMany(e => e.VerarbeitungsEigenschafts)
                .WithOptional(e => e.Normen)
                .HasForeignKey(e => e.PruefNorm_Id);

            modelBuilder.Entity<Normen>()
                .HasMany(e => e.PolSelecFormStoffe)
                .WithOptional(e => e.Normen)
                .HasForeignKey(e => e.FormstoffNorm_Id);

            modelBuilder.Entity<Normen>()
                .HasMany(e => e.Stoffeigenschaften)
                .WithOptional(e => e.Normen)
                .HasForeignKey(e => e.Pruefnorm_Id);

            // Here FormStoff_Id points at PolSelecFormStoffe, whereas the same column name on
            // other dependents above points at FormStoffe.
            modelBuilder.Entity<PolSelecFormStoffe>()
                .HasMany(e => e.AuswahlFormstoffZuordnungen)
                .WithRequired(e => e.PolSelecFormStoffe)
                .HasForeignKey(e => e.FormStoff_Id);

            modelBuilder.Entity<Polymere>()
                .HasMany(e => e.FormStoffe)
                .WithRequired(e => e.Polymere)
                .HasForeignKey(e => e.Polymer_Id);

            modelBuilder.Entity<PropertyChanges>()
                .HasMany(e => e.AbhaengigkeitsWertes)
                .WithOptional(e => e.PropertyChanges)
                .HasForeignKey(e => e.PropertyChanges_Id);

            modelBuilder.Entity<Stoffeigenschaften>()
                .HasMany(e => e.PropertyChanges)
                .WithOptional(e => e.Stoffeigenschaften)
                .HasForeignKey(e => e.Stoffeigenschaft_Id);

            // Every StoffEigenschaftswerte row needs a property through Eigenschaft_Id, while its
            // FormStoffe and FormmasseZusatzStoffs owners above are both optional.
            modelBuilder.Entity<Stoffeigenschaften>()
                .HasMany(e => e.StoffEigenschaftswerte)
                .WithRequired(e => e.Stoffeigenschaften)
                .HasForeignKey(e => e.Eigenschaft_Id);

            modelBuilder.Entity<VerarbeitungsEigenschafts>()
                .HasMany(e => e.PropertyChanges)
                .WithOptional(e => e.VerarbeitungsEigenschafts)
                .HasForeignKey(e => e.VerarbeitungsEigenschaft_Id);

            modelBuilder.Entity<VerarbeitungsEigenschafts>()
                .HasMany(e => e.VerarbeitungsEigenschaftsWerts)
                .WithOptional(e => e.VerarbeitungsEigenschafts)
                .HasForeignKey(e => e.VerarbeitungsEigenschaft_Id);
        }
    }
}
