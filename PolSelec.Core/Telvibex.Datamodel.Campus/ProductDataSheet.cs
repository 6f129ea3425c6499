/*
 * Collects what is shown for one product in one language: the product, its images, property values
 * and medium resistance records. The caller sets the lists. MediaGroups and PropertyGroups derive
 * the distinct groups from them on every read, and the GetXByGroup methods take a group Id from
 * those wrappers and return the matching records. The derived members return null when the list or
 * product they read is null.
 */
using Telvibex.Datamodel.Campus;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvibex.Datamodel.Campus
{
    public class ProductDataSheet
    {
        private readonly string _language;

        public ProductDataSheet(string language)
        {
            this._language = language;
        }
        public List<CampusImage> Images { get; set; }

        public string Language
        {
            get
            {
                return this._language;
            }
        }

        /// <summary>
        /// Keeps resistances whose medium's group has a parent with
        /// IsChemikalienBestaendigkeitsGruppe set, then takes the medium's own group, not the
        /// parent. GroupBy on the group object keeps one entry per group, as judged by its Equals,
        /// in first-seen order, and each wrapper gets this sheet's language.
        /// </summary>
        public List<MediaGroupData> MediaGroups
        {
            get
            {
                return MediumResistances?
                    .Where(m => (m.Medium?.PropertyGroup?.ParentGroup != null)
                    && (m.Medium.PropertyGroup.ParentGroup.IsChemikalienBestaendigkeitsGruppe))
                    .Select(m => m.Medium.PropertyGroup)
                    .ToList()
                    .GroupBy(m => m)
                    .Select(x=> x.Key)
                    .ToList()
                    .Select(r => {
                        return new MediaGroupData(this._language) { PropertyGroup = r };
                    })
                    .ToList();
            }
        }

        public List<CampusMediumResistance> MediumResistances { get; set; }

        public string ProducerName
        {
            get
            {
                return this.Product?.Producer?.Name;
            }
        }

        public CampusProduct Product { get; set; }

        /// <summary>
        /// Uses the same distinct-group step over property values; every value must have a Property
        /// set, or the Where throws.
        /// </summary>
        public List<PropertyGroupData> PropertyGroups
        {
            get
            {
                return this.PropertyValues?
                    .Where(m => m.Property.PropertyGroup != null)
                    .Select(m => m.Property.PropertyGroup)
                    .ToList()
                    .GroupBy(m => m)
                    .Select(x => x.Key)
                    .ToList()
                    .Select(r => {
                        return new PropertyGroupData(this._language) { PropertyGroup = r };
                    })
                    .ToList();
            }
        }



        public List<CampusPropertyValue> PropertyValues { get; set; }

        public string ProductText
        {
            get
            {

                // Any language starting with "en", in any case, picks the English text; everything
                // else, null included, picks the German one. MediaGroupData and PropertyGroupData
                // need exactly "de" for German, so "fr" gets German text here but English group
                // names there.
                return _language?.ToLower().StartsWith("en") ?? false ? this.Product?.ProductTextEn : this.Product?.ProductText;
            }
        }

        //
        // Domain-Methods
        public List<CampusMediumResistance> GetMediumResistancesByGroup(long propGroupId)
        {
            // Records whose medium has no group are dropped, because a null Id never equals
            // propGroupId.
            return this.MediumResistances?
                .Where(m => m.Medium?.PropertyGroup?.Id == propGroupId)
                .ToList();
        }
        public List<CampusPropertyValue> GetPropertyValuesByGroup(long propGroupId)
        {
            return this.PropertyValues?
                .Where(m => m.Property.PropertyGroup?.Id == propGroupId)
                .ToList();
        }
    }
}
