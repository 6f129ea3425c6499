/*
 * Reads the application's SQLite-backed entity data through short-lived DbContextPolSelec
 * instances, one per call, each returning fully materialized lists or single entities. The
 * constructor must run before any read, because it puts the cipher password and licence key on
 * DbContextPolSelec itself, so every context created afterwards shares them. The first three
 * readers let exceptions reach the caller. The remaining readers catch every exception, log its
 * message through the optional base logging service, and return null.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using Telvibex.Common;
using PolSelec.DataModel.Core;
using Devart.Data.SQLite;

namespace PolSelecNet48.DataService
{
    public class PolSelecNet48DataService : DataServiceBase
    {
        /// <summary>
        /// Assigns to DbContextPolSelec through its type name, so the values are shared by all
        /// contexts in the process, and every new service instance overwrites them.
        /// </summary>
        public PolSelecNet48DataService()
        {
            var password = FnWrapper.GetT56ffgHm();
            var licenceKey = FnWrapper.GetAXsdfrTTz7();

            DbContextPolSelec.CipherPassword = password;
            DbContextPolSelec.CipherLicenceKey = licenceKey;
        }

        /// <summary>
        /// Adds nothing; it only forwards the password to the base class.
        /// </summary>
        public override void Init(string password)
        {
            base.Init(password);
        }
        public List<PolSelecFormStoffe> ReadPolSelecFormstoffe()
        {
            using (var context = new DbContextPolSelec())
            {
                // ToList runs inside the using block so the rows are loaded before the context is
                // disposed; a deferred query returned from here would run against a disposed
                // context.
                return context.PolSelecFormStoffe.ToList();
            }
        }
        public List<Auswahlkriterien> ReadAuswahlkriterien()
        {
            using (var context = new DbContextPolSelec())
            {
                return context.Auswahlkriterien.ToList();
            }
        }
        public List<AuswahlFormstoffZuordnungen> ReadZuordnungen()
        {
            using (var context = new DbContextPolSelec())
            {
                return context.AuswahlFormstoffZuordnungen.ToList();
            }
        }
        public List<EinsatzAnforderungen> ReadEinsatzAnforderungen()
        {

            try
            {
                using (var context = new DbContextPolSelec())
                {
                    return context.EinsatzAnforderungen.ToList();
                }
            }
            catch (Exception ex)
            {
                // With no logging service, the error is dropped silently and the caller only sees
                // null.
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns null in three cases: no node has the id, the node has no loaded criteria
        /// collection, or the query fails. More than one row with the id makes SingleOrDefault
        /// throw, which the catch also turns into null.
        /// </summary>
        public List<Auswahlkriterien> ReadAuswahlKriterienDerEinsatzAnforderung(long idEinsatzAnforderungKnoten)
        {
            try
            {
                using (var context = new DbContextPolSelec())
                {
                    return context.EinsatzAnforderungen.AsNoTracking().Include("Auswahlkriterien")
                        .SingleOrDefault(m => m.Id == idEinsatzAnforderungKnoten)?.Auswahlkriterien?.ToList();
                }
            }
            catch (Exception ex)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Null can mean either that no row has this section and key or that the lookup failed. Two
        /// rows with the same pair also end up as null, through the exception.
        /// </summary>
        public SystemConfigurations ReadSystemConfiguration(string section, string key)
        {

            try
            {
                using (var context = new DbContextPolSelec())
                {
                    return context.SystemConfigurations.AsNoTracking().SingleOrDefault(m =>
                        m.Section == section && m.Key == key);
                }
            }
            catch (Exception ex)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                return null;
            }
        }

        public List<KlimaZonenDaten> ReadAlleKlimaZonenDaten()
        {
            try
            {
                using (var context = new DbContextPolSelec())
                {
                    return context.KlimaZonenDaten.AsNoTracking().ToList();
                }
            }
            catch (Exception ex)
            {
                _loggingService?.ErrorFormat(GetType(),MethodBase.GetCurrentMethod()?.Name+": " + ex.Message);
                return null;
            }

        }

        public List<KlimaImageAssignments> ReadKlimaImageDocumentAssignments()
        {
            try
            {
                using (var context =new DbContextPolSelec())
                {
                    // Keeps only assignments whose linked document is stored as a PNG image, by
                    // comparing the stored int to the enum value. Dokumente is included so it is
                    // filled on the returned objects.
                    return context.KlimaImageAssignments.AsNoTracking().Include(m=>m.Dokumente).Where(m=>m.Dokumente.TypeOfDocumentData==(int)PolSelec.Definitions.Core.EnumDefinitions.ETypeOfDocumentData.ImagePng).ToList();
                }
            }
            catch (Exception ex)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                return null;
            }
        }

        public List<PropertyChanges> ReadAllePropertyChanges()
        {
            try
            {
                using (var context = new DbContextPolSelec())
                {
                    // Every related object the caller needs must be eager-loaded here, since the
                    // context is gone once the method returns. The Select form extends the include
                    // to the items of each ZusatzStoffAnteils entry.
                    return context.PropertyChanges.AsNoTracking().Include(m => m.AbhaengigkeitsWertes)
                        .Include(m => m.Stoffeigenschaften).Include(m => m.Stoffeigenschaften.Einheiten)
                        .Include(m => m.Stoffeigenschaften.Normen).Include(m => m.Ferigungsverfahrens)
                        .Include(m => m.FormStoffe).Include(m => m.FormStoffe.Polymere)
                        .Include(m => m.FormStoffe.ZusatzStoffAnteils)
                        .Include(m => m.FormStoffe.ZusatzStoffAnteils.Select(x=>x.FormmasseZusatzStoffs))
                        .ToList();
                }
            }
            catch (Exception exception)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
                return null;
            }
        }
    }
}
