/*
 * Gives the UI one object for reading selection data (molding materials, selection criteria,
 * assignments, application requirements, climate zone data, image assignments, property changes
 * and configuration entries) from a data service. Each method passes its arguments straight to the
 * service and returns the service's result, with no caching, filtering or error handling, so any
 * exception from the service reaches the caller.
 */
using System.Collections.Generic;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelecNet48.DataService;

namespace PolSelecNew.Ui.Provider
{
    public class PolSelecDbProvider
    {
        private readonly PolSelecNet48DataService _dataService;

        public PolSelecDbProvider()
        {
            // The service is resolved once, at construction, and every later call uses that same
            // instance.
            _dataService = PrismServiceManager.Instance.Resolve<PolSelecNet48DataService>();
        }

        public List<PolSelecFormStoffe> ReadPolSelecFormstoffe()
        {
            return _dataService.ReadPolSelecFormstoffe();
        }

        public List<Auswahlkriterien> ReadAuswahlkriterien()
        {
            return _dataService.ReadAuswahlkriterien();
        }

        public List<AuswahlFormstoffZuordnungen> ReadZuordnungen()
        {
            return _dataService.ReadZuordnungen();
        }

        public List<EinsatzAnforderungen> ReadEinsatzAnforderungen()
        {
            return _dataService.ReadEinsatzAnforderungen();
        }

        public List<Auswahlkriterien> ReadAuswahlKriterienDerEinsatzAnforderung(long idEinsatzAnforderungKnoten)
        {
            return _dataService.ReadAuswahlKriterienDerEinsatzAnforderung(idEinsatzAnforderungKnoten);
        }

        /// <summary>
        /// Reads a single configuration entry by section and key; the service decides what comes
        /// back for a missing entry.
        /// </summary>
        public SystemConfigurations ReadSystemConfiguration(string section, string key)
        {
            return _dataService.ReadSystemConfiguration(section, key);
        }

        public List<KlimaZonenDaten> ReadAlleKlimaZonenDaten()
        {
            return _dataService.ReadAlleKlimaZonenDaten();
        }

        public List<KlimaImageAssignments> ReadKlimaImageDocumentAssignments()
        {
            return _dataService.ReadKlimaImageDocumentAssignments();
        }

        public List<PropertyChanges> ReadAllePropertyChanges()
        {
            return _dataService.ReadAllePropertyChanges();
        }
    }
}
