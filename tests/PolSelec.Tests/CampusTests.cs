/*
 * Checks the material property data model: parsing of "dry / conditioned" value text,
 * order-independent comparison of condition lists, property equality, unique keys and display
 * paths, and how a product data sheet groups its values and media resistances. Each test builds
 * its objects in memory with the small helpers below and calls the model directly, so no database
 * or file is involved.
 */
using System.Collections.Generic;
using System.Linq;
using Telvibex.Datamodel.Campus;
using Xunit;

namespace PolSelec.Tests
{
    public class CampusTests
    {
        /// <summary>
        /// A single number fills both the lower value and the upper limit of its side. A leading
        /// "&gt;" sets only the lower value and leaves the upper limit null, so "8 / &gt;12" yields
        /// 8, 8, 12 and null. A lone number fills only the dry side, and "-" leaves all four values
        /// null.
        /// </summary>
        [Theory]
        [InlineData("8 / 12", 8.0, 8.0, 12.0, 12.0)]
        [InlineData("160", 160.0, 160.0, null, null)]
        [InlineData(">160", 160.0, null, null, null)]
        [InlineData("8 / >12", 8.0, 8.0, 12.0, null)]
        [InlineData("-", null, null, null, null)]
        public void ParseWithUpperLimitsGivesDryAndConditionedValues(string text, double? trocken, double? trockenOben, double? kond, double? kondOben)
        {
            CampusPropertyValue.ParseTrockenUndKonditioniertValues(text, out var t, out var tOben, out var k, out var kOben);

            // Comparing the four results as one array reports every mismatch in a single failure.
            Assert.Equal(new[] { trocken, trockenOben, kond, kondOben }, new[] { t, tOben, k, kOben });
        }

        /// <summary>
        /// The two-value overload returns only the lower values, so "&gt;160" still gives 160. The
        /// last row shows that a comma is read as the decimal separator: "1,5 / 2,25" becomes 1.5
        /// and 2.25.
        /// </summary>
        [Theory]
        [InlineData("8 / 12", 8.0, 12.0)]
        [InlineData(">160", 160.0, null)]
        [InlineData("-", null, null)]
        [InlineData("1,5 / 2,25", 1.5, 2.25)]
        public void ParseGivesDryAndConditionedValues(string text, double? trocken, double? kond)
        {
            CampusPropertyValue.ParseTrockenUndKonditioniertValues(text, out var t, out var k);

            Assert.Equal(trocken, t);
            Assert.Equal(kond, k);
        }

        /// <summary>
        /// Uses the same text for the German and English names, so a test can compare conditions by
        /// one name. The unit defaults to °C unless a test passes another.
        /// </summary>
        private static CampusPropertyConditionValue Cond(string name, string value, string unit = "°C") =>
            new CampusPropertyConditionValue { Value = value, PropertyCondition = new CampusPropertyCondition { Name = name, NameEn = name, Unit = unit, Norm = "ISO 1133" } };

        [Fact]
        public void ConditionValueListsAreEqualRegardlessOfOrderButNotWhenAConditionDiffers()
        {
            var a = new List<CampusPropertyConditionValue> { Cond("Temperatur", "275"), Cond("Last", "5", "kg") };

            // Swapping the two entries still compares equal, because AreEqual ignores list order.
            Assert.True(CampusPropertyConditionValue.AreEqual(a, new List<CampusPropertyConditionValue> { Cond("Last", "5", "kg"), Cond("Temperatur", "275") }));
            // Only the unit differs here ("N" instead of "kg"), and that alone is enough to make
            // the lists unequal.
            Assert.False(CampusPropertyConditionValue.AreEqual(a, new List<CampusPropertyConditionValue> { Cond("Temperatur", "275"), Cond("Last", "5", "N") }));
            Assert.False(CampusPropertyConditionValue.AreEqual(a, new List<CampusPropertyConditionValue> { Cond("Temperatur", "275"), Cond("Last", "2.16", "kg") }));
            // A list holding only the first condition is unequal, so a missing entry counts as a
            // difference.
            Assert.False(CampusPropertyConditionValue.AreEqual(a, a.Take(1).ToList()));

            // Both conditions carry the value "5", so matching on values alone could not tell them
            // apart. The equal result after swapping shows that each value is paired with its own
            // condition.
            var gleicherWert = new List<CampusPropertyConditionValue> { Cond("Temperatur", "5"), Cond("Last", "5", "kg") };
            Assert.True(CampusPropertyConditionValue.AreEqual(gleicherWert, new List<CampusPropertyConditionValue> { Cond("Last", "5", "kg"), Cond("Temperatur", "5") }));
        }

        [Fact]
        public void ConditionListsAreMatchedByName()
        {
            // Both lists hold the same two condition names in opposite order and have empty
            // values, so only the condition definitions are compared.
            var a = new[] { "Temperatur", "Last" }.Select(n => Cond(n, "").PropertyCondition).ToList();
            var b = new[] { "Last", "Temperatur" }.Select(n => Cond(n, "").PropertyCondition).ToList();

            Assert.True(CampusPropertyCondition.AreEqual(a, b));
            // b[0] is "Last" here. Changing only its norm makes the lists unequal, so same-named
            // conditions are also compared on their other fields.
            b[0].Norm = "ISO 1183";
            Assert.False(CampusPropertyCondition.AreEqual(a, b));
            // Replacing "Last" with a new name leaves no partner for "Last" in the other list.
            b[0] = Cond("Feuchte", "").PropertyCondition;
            Assert.False(CampusPropertyCondition.AreEqual(a, b));
        }

        /// <summary>
        /// Builds a tensile modulus property under a two-level group tree. Only the English name of
        /// the inner group can be varied, which lets a test change a single field of the group.
        /// </summary>
        private static CampusProperty Property(string groupNameEn = "Mechanical properties") =>
            new CampusProperty
            {
                Name = "Zug-Modul", NameEn = "Tensile modulus", Unit = "MPa", StandardTest = "ISO 527-1/-2",
                PropertyGroup = new CampusPropertyGroup
                {
                    Name = "Mechanische Eigenschaften", NameEn = groupNameEn,
                    ParentGroup = new CampusPropertyGroup { Name = "Eigenschaften", NameEn = "Properties" }
                }
            };

        [Fact]
        public void PropertiesAreEqualOnlyWithEqualGroup()
        {
            Assert.True(Property().IsEqual(Property()));
            // The two properties differ only in their group's English name, yet IsEqual returns
            // false, so the group is part of the comparison.
            Assert.False(Property().IsEqual(Property("Mechanics")));
        }

        [Fact]
        public void UniqueKeysJoinNameUnitTestAndGroups()
        {
            var property = Property();

            // A group key is "_PG" plus the group's German name, then "_GP" plus the parent's
            // German name. English names do not appear in it.
            Assert.Equal("_PGMechanische Eigenschaften_GPEigenschaften", property.PropertyGroup.GetUniqueKey());
            // Worked example: "P"+name, "_P"+unit and "_P"+test are followed by "_" and the group
            // key. Then come another "_" and the parent group's own key, "_PGEigenschaften", which
            // has no "_GP" part because that group has no parent.
            Assert.Equal("PZug-Modul_PMPa_PISO 527-1/-2__PGMechanische Eigenschaften_GPEigenschaften__PGEigenschaften", property.GetUniqueKey());
            property.PropertyGroup = null;
            // With no group the separators remain, so the key ends in two underscores.
            Assert.Equal("PZug-Modul_PMPa_PISO 527-1/-2__", property.GetUniqueKey());
        }

        [Fact]
        public void PropertyPathNamesParentThenGroupInTheLanguage()
        {
            var property = Property();

            // The language code picks German or English names, and the parent comes first, joined
            // by " / ".
            Assert.Equal("Eigenschaften / Mechanische Eigenschaften", property.GetPropertyPath("de"));
            Assert.Equal("Properties / Mechanical properties", property.GetPropertyPath("en"));
            property.PropertyGroup.ParentGroup = null;
            // Without a parent, the path is only the group's own name.
            Assert.Equal("Mechanische Eigenschaften", property.GetPropertyPath("de"));
        }

        [Fact]
        public void DataSheetListsEachPropertyGroupOnceAndFindsItsValues()
        {
            var mech = new CampusPropertyGroup { Id = 1, Name = "Mechanisch", NameEn = "Mechanical" };
            var therm = new CampusPropertyGroup { Id = 2, Name = "Thermisch", NameEn = "Thermal" };
            CampusPropertyValue Value(CampusPropertyGroup g) => new CampusPropertyValue { Property = new CampusProperty { PropertyGroup = g } };
            // The property groups appear in the order mech, therm, mech, and the last value has no
            // group at all.
            var values = new List<CampusPropertyValue> { Value(mech), Value(therm), Value(mech), Value(null) };
            var sheet = new ProductDataSheet("en") { PropertyValues = values };

            // Each group is listed once, in order of first appearance. Names are given in the
            // sheet's language ("en" here), and the value without a group adds no entry.
            Assert.Equal(new[] { "Mechanical", "Thermal" }, sheet.PropertyGroups.Select(g => g.Name));
            // Values are found by group Id and returned in their original order.
            Assert.Equal(new[] { values[0], values[2] }, sheet.GetPropertyValuesByGroup(1));
            // A sheet whose PropertyValues were never set returns null, not an empty list.
            Assert.Null(new ProductDataSheet("de").PropertyGroups);
        }

        [Fact]
        public void DataSheetListsOnlyMediaGroupsUnderAChemicalResistanceGroup()
        {
            // Only this group carries the chemical resistance flag. It is the parent of acids and
            // bases.
            var chemie = new CampusPropertyGroup { Name = "Chemikalienbeständigkeit", IsChemikalienBestaendigkeitsGruppe = true };
            var saeuren = new CampusPropertyGroup { Id = 11, Name = "Säuren", NameEn = "Acids", ParentGroup = chemie };
            var laugen = new CampusPropertyGroup { Id = 12, Name = "Laugen", NameEn = "Bases", ParentGroup = chemie };
            // This group's parent is not flagged, so it must not be listed as a media group.
            var sonstige = new CampusPropertyGroup { Id = 13, Name = "Sonstige", ParentGroup = new CampusPropertyGroup { Name = "Andere" } };
            CampusMediumResistance Res(CampusPropertyGroup g) => new CampusMediumResistance { Medium = new CampusMedium { PropertyGroup = g } };
            // The last two entries are the flagged group itself and a resistance with no medium.
            // Neither may become a media group.
            var resistances = new List<CampusMediumResistance> { Res(saeuren), Res(laugen), Res(saeuren), Res(sonstige), Res(chemie), new CampusMediumResistance() };
            var sheet = new ProductDataSheet("de") { MediumResistances = resistances };

            // Only groups whose parent is flagged are listed, once each, in order of first
            // appearance.
            Assert.Equal(new[] { "Säuren", "Laugen" }, sheet.MediaGroups.Select(g => g.Name));
            Assert.Equal(new[] { resistances[0], resistances[2] }, sheet.GetMediumResistancesByGroup(11));
            // Without MediumResistances the lookup returns null, not an empty list.
            Assert.Null(new ProductDataSheet("de").GetMediumResistancesByGroup(11));
        }
    }
}
