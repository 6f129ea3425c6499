-- PolSelec.sql: Schema und Daten der ausgelieferten PolSelec.db (nicht verschlüsselt).
-- Neu erzeugen (im Ordner PolSelec.Core/PolSelecNet48.DataService):
--     rm -f PolSelec.db && sqlite3 PolSelec.db < PolSelec.sql
--
-- Tabellen und Spalten wie DbContextPolSelec (PolSelecDataModel.Context.cs)
-- die Entitäten aus PolSelec.DataModel.Core abbildet: PluralizingTableNameConvention ist entfernt, also heißt eine Tabelle
-- wie ihre Entitätsklasse; Fremdschlüssel wie in OnModelCreating benannt; Spaltentypen wie der SSDL-Teil
-- des EF-Modells mit dem SQL-Generator von System.Data.SQLite.EF6 sie nennt (integer, int, bit, float,
-- nvarchar, datetime, blob).
-- Der Datenbestand ist ein kleiner, fachlich plausibler Beispielbestand (keine Herstellerdaten).

PRAGMA page_size = 512;
PRAGMA foreign_keys = ON;
BEGIN TRANSACTION;

-- ---------------------------------------------------------------- Schema

CREATE TABLE Einheiten (
    Id integer NOT NULL PRIMARY KEY,
    "Key" nvarchar,
    Kuerzel nvarchar,
    TypeOfEinheit int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

CREATE TABLE Normen (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    CreationContext int NOT NULL DEFAULT 0,
    Kurzbezeichnung nvarchar,
    TypeOfNorm int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    BeschreibungEn nvarchar,
    KurzbezeichnungEn nvarchar
);

CREATE TABLE Ferigungsverfahrens (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    Bezeichnung nvarchar,
    BezeichnungEn nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

CREATE TABLE Polymere (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    CreationContext int NOT NULL DEFAULT 0,
    Kuerzel nvarchar,
    PolymerStruktur int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    BeschreibungEn nvarchar,
    KuerzelEn nvarchar
);

CREATE TABLE FormStoffe (
    Id integer NOT NULL PRIMARY KEY,
    CreationContext int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Norm_Id integer REFERENCES Normen (Id),
    Polymer_Id integer NOT NULL REFERENCES Polymere (Id)
);

CREATE TABLE FormmasseZusatzStoffs (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    CreationContext int NOT NULL DEFAULT 0,
    Gestalt int NOT NULL DEFAULT 0,
    Kuerzel nvarchar,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    BeschreibungEn nvarchar
);

CREATE TABLE ZusatzStoffAnteils (
    Id integer NOT NULL PRIMARY KEY,
    ProzentVon float NOT NULL,
    ProzentBis float,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    FormmasseZusatzStoff_Id integer REFERENCES FormmasseZusatzStoffs (Id),
    FormStoff_Id integer REFERENCES FormStoffe (Id)
);

CREATE TABLE Stoffeigenschaften (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    "Key" nvarchar,
    Name nvarchar,
    NameEn nvarchar,
    TypeOfGroup int NOT NULL DEFAULT 0,
    TypeOfValue int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Einheit_Id integer REFERENCES Einheiten (Id),
    Pruefnorm_Id integer REFERENCES Normen (Id)
);

CREATE TABLE StoffEigenschaftswerte (
    Id integer NOT NULL PRIMARY KEY,
    WertBis nvarchar,
    WertVon nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Eigenschaft_Id integer NOT NULL REFERENCES Stoffeigenschaften (Id),
    FormStoff_Id integer REFERENCES FormStoffe (Id),
    FormmasseZusatzStoff_Id integer REFERENCES FormmasseZusatzStoffs (Id)
);

CREATE TABLE VerarbeitungsEigenschafts (
    Id integer NOT NULL PRIMARY KEY,
    Bezeichnung nvarchar,
    BezeichnungEn nvarchar,
    TypeOfValue int NOT NULL DEFAULT 0,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Einheit_Id integer REFERENCES Einheiten (Id),
    FertigungsVerfahren_Id integer REFERENCES Ferigungsverfahrens (Id),
    PruefNorm_Id integer REFERENCES Normen (Id)
);

CREATE TABLE VerarbeitungsEigenschaftsWerts (
    Id integer NOT NULL PRIMARY KEY,
    WertVon nvarchar,
    WertBis nvarchar,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    VerarbeitungsEigenschaft_Id integer REFERENCES VerarbeitungsEigenschafts (Id),
    FormStoff_Id integer REFERENCES FormStoffe (Id)
);

CREATE TABLE PropertyChanges (
    Id integer NOT NULL PRIMARY KEY,
    DetailsAsRtf nvarchar,
    DetailsAsRtf_En nvarchar,
    TypeOfAbhaengigkeit int NOT NULL,
    TypeOfXWert int NOT NULL,
    TypeOfYWert int NOT NULL,
    TypeOfZusatzInfo int,
    TypeOfZusatzInfoValue int NOT NULL DEFAULT 0,
    ZusatzInfo nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    FertigungsVerfahren_Id integer REFERENCES Ferigungsverfahrens (Id),
    FormStoff_Id integer NOT NULL REFERENCES FormStoffe (Id),
    Stoffeigenschaft_Id integer REFERENCES Stoffeigenschaften (Id),
    VerarbeitungsEigenschaft_Id integer REFERENCES VerarbeitungsEigenschafts (Id)
);

CREATE TABLE AbhaengigkeitsWertes (
    Id integer NOT NULL PRIMARY KEY,
    XWert nvarchar,
    YWertBis nvarchar,
    YWertVon nvarchar,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    PropertyChanges_Id integer REFERENCES PropertyChanges (Id)
);

CREATE TABLE PolSelecFormStoffe (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    Bezeichnung nvarchar,
    BezeichnungZusatzInfo nvarchar,
    ZusatzStoffAngaben nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    FormstoffNorm_Id integer REFERENCES Normen (Id)
);

CREATE TABLE Hersteller (
    Id integer NOT NULL PRIMARY KEY,
    Name nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

CREATE TABLE HandelsProdukte (
    Id integer NOT NULL PRIMARY KEY,
    Designation nvarchar,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Hersteller_Id integer REFERENCES Hersteller (Id)
);

CREATE TABLE HandelsProdukt2Formstoff (
    HandelsProduktId integer NOT NULL REFERENCES HandelsProdukte (Id),
    FormstoffId integer NOT NULL REFERENCES PolSelecFormStoffe (Id),
    PRIMARY KEY (HandelsProduktId, FormstoffId)
);

CREATE TABLE Auswahlkriterien (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    HandleChildsAsOr bit,
    KurzBezeichnung nvarchar,
    KurzBezeichnungEn nvarchar,
    "Order" int NOT NULL DEFAULT 0,
    Sichtbar bit NOT NULL DEFAULT 1,
    TypeOfForderung int NOT NULL DEFAULT 0,
    VerweisZuStabKriterium integer,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Parent_Id integer REFERENCES Auswahlkriterien (Id)
);

CREATE TABLE AuswahlFormstoffZuordnungen (
    Id integer NOT NULL PRIMARY KEY,
    TypeOfStabilisierung int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    AuswahlKriterium_Id integer NOT NULL REFERENCES Auswahlkriterien (Id),
    FormStoff_Id integer NOT NULL REFERENCES PolSelecFormStoffe (Id)
);

CREATE TABLE EinsatzAnforderungen (
    Id integer NOT NULL PRIMARY KEY,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    Bezeichnung nvarchar,
    BezeichnungEn nvarchar,
    TypeOfKnoten int NOT NULL DEFAULT 0,
    TypeOfSubItemsKombination int NOT NULL DEFAULT 0,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Parent_Id integer REFERENCES EinsatzAnforderungen (Id)
);

CREATE TABLE EinsatzAnforderungKnoten2AuswahlKriterien (
    AuswahlKriterienId integer NOT NULL REFERENCES Auswahlkriterien (Id),
    EinsatzAnforderungenId integer NOT NULL REFERENCES EinsatzAnforderungen (Id),
    PRIMARY KEY (AuswahlKriterienId, EinsatzAnforderungenId)
);

CREATE TABLE Dokumente (
    Id integer NOT NULL PRIMARY KEY,
    Description nvarchar,
    DescriptionEn nvarchar,
    RawData1 blob,
    RawData2 blob,
    RawData3 blob,
    RawData4 blob,
    RawData5 blob,
    RawData6 blob,
    RawData7 blob,
    RawData8 blob,
    RawDataLength integer NOT NULL,
    TypeOfDocument int NOT NULL DEFAULT 0,
    TypeOfDocumentData int NOT NULL,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

CREATE TABLE KlimaImageAssignments (
    Id integer NOT NULL PRIMARY KEY,
    TypeOfKlimaWert int NOT NULL,
    TypeOfRegion int NOT NULL,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime,
    Image_Id integer NOT NULL REFERENCES Dokumente (Id)
);

CREATE TABLE KlimaZonenDaten (
    Id integer NOT NULL PRIMARY KEY,
    KoeppenKlassifikationen nvarchar,
    Beschreibung nvarchar,
    BeschreibungEn nvarchar,
    Bezeichnung nvarchar,
    BezeichnungEn nvarchar,
    TypeOfKlima int NOT NULL,
    UmrechnungsfaktorWasserSaettigungsKonzentration float NOT NULL,
    Created datetime,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

CREATE TABLE SystemConfigurations (
    Id integer NOT NULL PRIMARY KEY,
    Section nvarchar,
    "Key" nvarchar,
    Value nvarchar,
    Created datetime,
    EntityState int NOT NULL DEFAULT 0,
    Kommentar nvarchar,
    State int NOT NULL DEFAULT 0,
    Updated datetime
);

-- ---------------------------------------------------------------- Normen, Einheiten, Fertigungsverfahren

INSERT INTO Normen (Id, Kurzbezeichnung, KurzbezeichnungEn, Beschreibung, BeschreibungEn) VALUES
 (1, 'DIN EN ISO 16396-1', 'ISO 16396-1', 'Polyamid (PA)-Formmassen – Teil 1: Bezeichnungssystem', 'Polyamide (PA) moulding materials – Part 1: Designation system'),
 (2, 'DIN EN ISO 19069-1', 'ISO 19069-1', 'Polypropylen (PP)-Formmassen – Teil 1: Bezeichnungssystem', 'Polypropylene (PP) moulding materials – Part 1: Designation system'),
 (3, 'DIN EN ISO 17855-1', 'ISO 17855-1', 'Polyethylen (PE)-Formmassen – Teil 1: Bezeichnungssystem', 'Polyethylene (PE) moulding materials – Part 1: Designation system'),
 (4, 'DIN EN ISO 29988-1', 'ISO 29988-1', 'Polyoxymethylen (POM)-Formmassen – Teil 1: Bezeichnungssystem', 'Polyoxymethylene (POM) moulding materials – Part 1: Designation system'),
 (5, 'DIN EN ISO 7792-1', 'ISO 7792-1', 'Thermoplastische Polyester (TP)-Formmassen – Teil 1: Bezeichnungssystem', 'Thermoplastic polyester (TP) moulding materials – Part 1: Designation system'),
 (6, 'DIN EN ISO 21305-1', 'ISO 21305-1', 'Polycarbonat (PC)-Formmassen – Teil 1: Bezeichnungssystem', 'Polycarbonate (PC) moulding materials – Part 1: Designation system'),
 (7, 'DIN EN ISO 527-2', 'ISO 527-2', 'Bestimmung der Zugeigenschaften – Teil 2: Prüfbedingungen für Form- und Extrusionsmassen', 'Determination of tensile properties – Part 2: Test conditions for moulding and extrusion plastics'),
 (8, 'DIN EN ISO 179-1', 'ISO 179-1', 'Bestimmung der Charpy-Schlageigenschaften – Teil 1: Nicht instrumentierte Schlagzähigkeitsprüfung', 'Determination of Charpy impact properties – Part 1: Non-instrumented impact test'),
 (9, 'DIN EN ISO 1133-1', 'ISO 1133-1', 'Bestimmung der Schmelze-Massefließrate (MFR) und der Schmelze-Volumenfließrate (MVR)', 'Determination of the melt mass-flow rate (MFR) and melt volume-flow rate (MVR)');

INSERT INTO Einheiten (Id, "Key", Kuerzel) VALUES
 (1, 'MPa', 'MPa'),
 (2, 'kJ/m2', 'kJ/m²'),
 (3, 'cm3/10min', 'cm³/10 min');

INSERT INTO Ferigungsverfahrens (Id, Bezeichnung, BezeichnungEn, Beschreibung, BeschreibungEn) VALUES
 (1, 'Spritzgießen', 'Injection moulding', 'Mehrfach spritzgegossen und wieder gemahlen', 'Repeatedly injection moulded and reground'),
 (2, 'Extrusion', 'Extrusion', 'Mehrfach extrudiert und wieder granuliert', 'Repeatedly extruded and repelletised');

-- ---------------------------------------------------------------- Polymere, Formstoffe, Zusatzstoffe (für die Recycling-Messreihen)

-- PolymerStruktur: 10 AmorpherThermoplast, 20 TeilkristallinerThermoplast
INSERT INTO Polymere (Id, Kuerzel, KuerzelEn, Beschreibung, BeschreibungEn, PolymerStruktur) VALUES
 (1, 'PA6', 'PA6', 'Polyamid 6', 'Polyamide 6', 20),
 (2, 'PP', 'PP', 'Polypropylen', 'Polypropylene', 20),
 (3, 'PBT', 'PBT', 'Polybutylenterephthalat', 'Polybutylene terephthalate', 20),
 (4, 'PC', 'PC', 'Polycarbonat', 'Polycarbonate', 10);

-- FormStoffe: 1 PA6-GF30, 2 PP, 3 PBT-GF30, 4 PC
INSERT INTO FormStoffe (Id, Polymer_Id, Norm_Id) VALUES
 (1, 1, 1),
 (2, 2, 2),
 (3, 3, 5),
 (4, 4, 6);

-- Gestalt: 10 FaserFoermig
INSERT INTO FormmasseZusatzStoffs (Id, Kuerzel, Beschreibung, BeschreibungEn, Gestalt) VALUES
 (1, 'GF', 'Glasfaser', 'Glass fibre', 10);

INSERT INTO ZusatzStoffAnteils (Id, ProzentVon, ProzentBis, FormmasseZusatzStoff_Id, FormStoff_Id) VALUES
 (1, 30, NULL, 1, 1),
 (2, 28, 32, 1, 3);

INSERT INTO Stoffeigenschaften (Id, "Key", Name, NameEn, Beschreibung, BeschreibungEn, Einheit_Id, Pruefnorm_Id) VALUES
 (1, 'ZugEModul', 'Zug-E-Modul', 'Tensile modulus', 'Zug-E-Modul, trocken, 23 °C', 'Tensile modulus, dry, 23 °C', 1, 7),
 (2, 'Kerbschlagzaehigkeit', 'Charpy-Kerbschlagzähigkeit', 'Charpy notched impact strength', 'Charpy-Kerbschlagzähigkeit, 23 °C', 'Charpy notched impact strength, 23 °C', 2, 8),
 (3, 'MVR', 'Schmelze-Volumenfließrate (MVR)', 'Melt volume-flow rate (MVR)', 'MVR 230 °C / 2,16 kg', 'MVR 230 °C / 2.16 kg', 3, 9);

-- ---------------------------------------------------------------- Recycling-Messreihen
-- TypeOfAbhaengigkeit 10 = VerarbeitungsZahl; TypeOfXWert 10 = Integer; TypeOfYWert 20 = Decimal.
-- ZusatzInfo: bei TypeOfZusatzInfo 1 (AdditionsModel) der Zahlenwert von ETypeOfAdditionsRegel als Text
-- (TypeOfZusatzInfoValue 10 = Integer): '1' = Linear, '2' = Logarithmisch.
INSERT INTO PropertyChanges (Id, FormStoff_Id, Stoffeigenschaft_Id, FertigungsVerfahren_Id, TypeOfAbhaengigkeit, TypeOfXWert, TypeOfYWert, TypeOfZusatzInfo, TypeOfZusatzInfoValue, ZusatzInfo, Kommentar) VALUES
 (1, 1, 1, 1, 10, 10, 20, 1, 10, '1', 'PA6-GF30, Zug-E-Modul über Verarbeitungszyklen, von/bis'),
 (2, 2, 3, 2, 10, 10, 20, 1, 10, '2', 'PP, MVR über Extrusionszyklen, nur ein Wert'),
 (3, 3, 2, 1, 10, 10, 20, 1, 10, '1', 'PBT-GF30, Kerbschlagzähigkeit über Verarbeitungszyklen, Dezimalpunkt'),
 (4, 4, 2, 1, 10, 10, 20, NULL, 10, NULL, 'PC, Kerbschlagzähigkeit, ohne Additionsregel');

-- XWert = Verarbeitungszyklus (1 = erste Verarbeitung der Neuware); YWertVon/YWertBis als Text (Komma oder Punkt).
INSERT INTO AbhaengigkeitsWertes (Id, PropertyChanges_Id, XWert, YWertVon, YWertBis) VALUES
 (1, 1, '1', '9500', '9900'),
 (2, 1, '2', '9300', '9700'),
 (3, 1, '3', '9100', '9500'),
 (4, 1, '4', '8900', '9300'),
 (5, 1, '5', '8750', '9150'),
 (6, 1, '6', '8600', '9000'),
 (7, 1, '7', '8450', '8850'),
 (8, 2, '1', '12,0', NULL),
 (9, 2, '2', '13,1', NULL),
 (10, 2, '3', '14,5', NULL),
 (11, 2, '4', '15,8', NULL),
 (12, 2, '5', '17,4', NULL),
 (13, 2, '6', '19,0', NULL),
 (14, 3, '1', '10.5', NULL),
 (15, 3, '2', '9.8', NULL),
 (16, 3, '3', '9.2', NULL),
 (17, 3, '4', '8.7', NULL),
 (18, 3, '5', '8.3', NULL),
 (19, 3, '6', '8.0', NULL),
 (20, 4, '1', '65', '70'),
 (21, 4, '2', '58', '64'),
 (22, 4, '3', '50', '57'),
 (23, 4, '4', '41', '49'),
 (24, 4, '5', '33', '40'),
 (25, 4, '6', '25', '32');

-- ---------------------------------------------------------------- PolSelec-Formstoffe

INSERT INTO PolSelecFormStoffe (Id, Bezeichnung, BezeichnungZusatzInfo, ZusatzStoffAngaben, Beschreibung, BeschreibungEn, FormstoffNorm_Id) VALUES
 (1, 'PA6', NULL, NULL, 'Polyamid 6', 'Polyamide 6', 1),
 (2, 'PA66-GF30', NULL, 'GF30', 'Polyamid 66 mit 30 % Glasfasern', 'Polyamide 66 with 30 % glass fibres', 1),
 (3, 'PP', 'Homopolymer', NULL, 'Polypropylen', 'Polypropylene', 2),
 (4, 'PE-HD', NULL, NULL, 'Polyethylen hoher Dichte', 'High-density polyethylene', 3),
 (5, 'POM', 'Copolymer', NULL, 'Polyoxymethylen', 'Polyoxymethylene', 4),
 (6, 'PBT-GF30', NULL, 'GF30', 'Polybutylenterephthalat mit 30 % Glasfasern', 'Polybutylene terephthalate with 30 % glass fibres', 5),
 (7, 'PC', NULL, NULL, 'Polycarbonat', 'Polycarbonate', 6),
 (8, 'PPS-GF40', NULL, 'GF40', 'Polyphenylensulfid mit 40 % Glasfasern', 'Polyphenylene sulfide with 40 % glass fibres', NULL);

-- ---------------------------------------------------------------- Auswahlkriterien
-- TypeOfForderung: 0 Undef, 1 AttributForderung, 2 BereichsForderung, 3 BereichsforderungMehrfachAuswahl.
-- "Order" ordnet die Kinder eines Knotens.
INSERT INTO Auswahlkriterien (Id, Parent_Id, "Order", KurzBezeichnung, KurzBezeichnungEn, Beschreibung, BeschreibungEn, TypeOfForderung, HandleChildsAsOr, Sichtbar, VerweisZuStabKriterium) VALUES
 (1, NULL, 0, 'Auswahlkriterien', 'Selection criteria', 'Alle Kriterien der Werkstoffauswahl', 'All criteria of the material selection', 0, NULL, 1, NULL),

 (10, 1, 1, 'Dauerwärmebeständigkeit (Jahre)', 'Long-term heat resistance (years)', 'Temperatur, bei der der nicht stabilisierte Werkstoff nach 20 000 h noch 50 % seiner Zugfestigkeit hat (Temperaturindex)', 'Temperature at which the unstabilised material keeps 50 % of its tensile strength after 20,000 h (temperature index)', 2, NULL, 1, 20),
 (11, 10, 1, 'bis 80 °C', 'up to 80 °C', NULL, NULL, 2, NULL, 1, NULL),
 (12, 10, 2, 'über 80 bis 100 °C', 'above 80 to 100 °C', NULL, NULL, 2, NULL, 1, NULL),
 (13, 10, 3, 'über 100 bis 120 °C', 'above 100 to 120 °C', NULL, NULL, 2, NULL, 1, NULL),
 (14, 10, 4, 'über 120 bis 140 °C', 'above 120 to 140 °C', NULL, NULL, 2, NULL, 1, NULL),
 (15, 10, 5, 'über 140 °C', 'above 140 °C', NULL, NULL, 2, NULL, 1, NULL),

 (20, 1, 2, 'Dauerwärmebeständigkeit (Jahre, stabilisiert)', 'Long-term heat resistance (years, stabilised)', 'Temperaturindex (20 000 h) des wärmestabilisierten Werkstoffs', 'Temperature index (20,000 h) of the heat-stabilised material', 2, 0, 1, NULL),
 (21, 20, 1, 'bis 80 °C', 'up to 80 °C', NULL, NULL, 2, NULL, 1, NULL),
 (22, 20, 2, 'über 80 bis 100 °C', 'above 80 to 100 °C', NULL, NULL, 2, NULL, 1, NULL),
 (23, 20, 3, 'über 100 bis 120 °C', 'above 100 to 120 °C', NULL, NULL, 2, NULL, 1, NULL),
 (24, 20, 4, 'über 120 bis 140 °C', 'above 120 to 140 °C', NULL, NULL, 2, NULL, 1, NULL),
 (25, 20, 5, 'über 140 °C', 'above 140 °C', NULL, NULL, 2, NULL, 1, NULL),

 (30, 1, 3, 'Wasseraufnahme bis zur Sättigung nach Wasserlagerung bei 23°C', 'Water absorption to saturation after immersion at 23 °C', 'Massenzunahme nach Lagerung in Wasser von 23 °C bis zur Sättigung', 'Mass increase after immersion in water at 23 °C until saturation', 2, 0, 1, NULL),
 (31, 30, 1, 'bis 0,5 %', 'up to 0.5 %', NULL, NULL, 2, NULL, 1, NULL),
 (32, 30, 2, 'über 0,5 bis 1,5 %', 'above 0.5 to 1.5 %', NULL, NULL, 2, NULL, 1, NULL),
 (33, 30, 3, 'über 1,5 bis 3 %', 'above 1.5 to 3 %', NULL, NULL, 2, NULL, 1, NULL),
 (34, 30, 4, 'über 3 %', 'above 3 %', NULL, NULL, 2, NULL, 1, NULL),

 (40, 1, 4, 'Zug-E-Modul (trocken, 23 °C)', 'Tensile modulus (dry, 23 °C)', 'Steifigkeit nach DIN EN ISO 527-2; die Stufen darüber (höhere Steifigkeit) werden mit ausgewählt', 'Stiffness according to ISO 527-2; the levels above (higher stiffness) are selected too', 3, NULL, 1, NULL),
 (41, 40, 1, 'über 10000 MPa', 'above 10000 MPa', NULL, NULL, 3, NULL, 1, NULL),
 (42, 40, 2, 'über 5000 bis 10000 MPa', 'above 5000 to 10000 MPa', NULL, NULL, 3, NULL, 1, NULL),
 (43, 40, 3, 'über 2000 bis 5000 MPa', 'above 2000 to 5000 MPa', NULL, NULL, 3, NULL, 1, NULL),
 (44, 40, 4, 'bis 2000 MPa', 'up to 2000 MPa', NULL, NULL, 3, NULL, 1, NULL),

 (50, 1, 5, 'Lichtdurchlässigkeit (naturfarben)', 'Light transmission (natural colour)', 'Es genügt eines der gewählten Kriterien dieser Gruppe', 'Any one of the chosen criteria of this group suffices', 1, 1, 1, NULL),
 (51, 50, 1, 'transparent', 'transparent', NULL, NULL, 1, NULL, 1, NULL),
 (52, 50, 2, 'transluzent', 'translucent', NULL, NULL, 1, NULL, 1, NULL),
 (53, 50, 3, 'opak', 'opaque', NULL, NULL, 1, NULL, 1, NULL),

 (60, 1, 6, 'Besondere Eigenschaften', 'Special properties', 'Alle gewählten Kriterien dieser Gruppe müssen erfüllt sein', 'All chosen criteria of this group must be met', 1, 0, 1, NULL),
 (61, 60, 1, 'witterungsbeständig', 'weather resistant', NULL, NULL, 1, NULL, 1, NULL),
 (62, 60, 2, 'hydrolysebeständig', 'hydrolysis resistant', NULL, NULL, 1, NULL, 1, NULL),
 (63, 60, 3, 'selbstverlöschend (UL 94 V-0)', 'self-extinguishing (UL 94 V-0)', NULL, NULL, 1, NULL, 1, NULL),
 (64, 60, 4, 'lebensmittelkonform', 'food contact compliant', NULL, NULL, 1, NULL, 1, NULL);

-- ---------------------------------------------------------------- Zuordnungen Formstoff -> Kriterium
-- Formstoffe: 1 PA6, 2 PA66-GF30, 3 PP, 4 PE-HD, 5 POM, 6 PBT-GF30, 7 PC, 8 PPS-GF40.
-- TypeOfStabilisierung: 0 NichtStabilisiert, 10 WaermeStabilisiert, 20 HydrolyseStabilisiert, 30 LichWitterungsStabilisiert.
INSERT INTO AuswahlFormstoffZuordnungen (Id, AuswahlKriterium_Id, FormStoff_Id, TypeOfStabilisierung) VALUES
 -- Dauerwärmebeständigkeit (Jahre): PP keinem Bereich zugeordnet
 (1, 11, 4, 0),
 (2, 12, 1, 0),
 (3, 13, 2, 0),
 (4, 13, 5, 0),
 (5, 13, 7, 0),
 (6, 14, 6, 0),
 (7, 15, 8, 0),
 -- Dauerwärmebeständigkeit (Jahre, stabilisiert): PC keinem Bereich zugeordnet
 (8, 21, 4, 10),
 (9, 23, 1, 10),
 (10, 23, 3, 10),
 (11, 23, 5, 10),
 (12, 24, 2, 10),
 (13, 25, 6, 10),
 (14, 25, 8, 0),
 -- Wasseraufnahme: PPS-GF40 keinem Bereich zugeordnet
 (15, 31, 3, 0),
 (16, 31, 4, 0),
 (17, 31, 6, 0),
 (18, 31, 7, 0),
 (19, 32, 5, 0),
 (20, 34, 1, 0),
 (21, 34, 2, 0),
 -- Zug-E-Modul (Mehrfachauswahl)
 (22, 41, 8, 0),
 (23, 42, 2, 0),
 (24, 42, 6, 0),
 (25, 43, 1, 0),
 (26, 43, 5, 0),
 (27, 43, 7, 0),
 (28, 44, 3, 0),
 (29, 44, 4, 0),
 -- Lichtdurchlässigkeit (HandleChildsAsOr)
 (30, 51, 7, 0),
 (31, 52, 1, 0),
 (32, 52, 3, 0),
 (33, 52, 4, 0),
 (34, 53, 2, 0),
 (35, 53, 5, 0),
 (36, 53, 6, 0),
 (37, 53, 8, 0),
 -- Besondere Eigenschaften
 (38, 61, 3, 30),
 (39, 61, 4, 30),
 (40, 61, 8, 0),
 (41, 62, 3, 0),
 (42, 62, 4, 0),
 (43, 62, 6, 20),
 (44, 62, 8, 0),
 (45, 63, 8, 0),
 (46, 64, 1, 0),
 (47, 64, 3, 0),
 (48, 64, 4, 0),
 (49, 64, 5, 0),
 (50, 64, 7, 0);

-- ---------------------------------------------------------------- Einsatzanforderungen
INSERT INTO EinsatzAnforderungen (Id, Parent_Id, Bezeichnung, BezeichnungEn, Beschreibung, BeschreibungEn) VALUES
 (1, NULL, 'Einsatzanforderungen', 'Application requirements', 'Typische Einsatzfälle und ihre Kriterien', 'Typical applications and their criteria'),
 (2, 1, 'Automobil', 'Automotive', NULL, NULL),
 (3, 1, 'Haushalt', 'Household', NULL, NULL),
 (4, 2, 'Motorraum', 'Engine compartment', NULL, NULL),
 (5, 2, 'Außenbereich', 'Exterior', NULL, NULL),
 (6, 3, 'Küche', 'Kitchen', NULL, NULL),
 (7, 4, 'Kühlwasserkreislauf (Wasser/Glykol)', 'Coolant circuit (water/glycol)', 'Dauerhaft heiß und feucht', 'Permanently hot and wet'),
 (8, 4, 'Steckverbinder im Motorraum', 'Connector in the engine compartment', 'Hohe Temperatur, steif', 'High temperature, stiff'),
 (9, 5, 'Außenspiegelgehäuse', 'Exterior mirror housing', 'Sonne und Regen ausgesetzt', 'Exposed to sun and rain'),
 (10, 6, 'Lebensmittelbehälter', 'Food container', 'Kontakt mit Lebensmitteln, feuchte Umgebung', 'Food contact, humid environment'),
 (11, 6, 'Wasserkocher-Gehäuse', 'Kettle housing', 'Kontakt mit Lebensmitteln, bis etwa 100 °C', 'Food contact, up to about 100 °C'),
 (12, 3, 'Gartenmöbel', 'Garden furniture', 'Im Freien, Sonne und Regen', 'Outdoors, sun and rain');

INSERT INTO EinsatzAnforderungKnoten2AuswahlKriterien (EinsatzAnforderungenId, AuswahlKriterienId) VALUES
 (7, 24), (7, 62),
 (8, 14), (8, 42),
 (9, 61), (9, 43),
 (10, 64), (10, 31),
 (11, 64), (11, 13),
 (12, 61), (12, 31);

-- ---------------------------------------------------------------- Klimazonen (Köppen)
-- TypeOfKlima 1 = FreiluftKlima. UmrechnungsfaktorWasserSaettigungsKonzentration: mittlere absolute
-- Luftfeuchte in g/m³ (20 g/m³ ~ gesättigte Luft bei 23 °C, d. h. Wasserlagerung).
INSERT INTO KlimaZonenDaten (Id, KoeppenKlassifikationen, Bezeichnung, BezeichnungEn, Beschreibung, BeschreibungEn, TypeOfKlima, UmrechnungsfaktorWasserSaettigungsKonzentration) VALUES
 (1, 'Af', 'Tropisches Regenwaldklima', 'Tropical rainforest climate', 'Immerfeucht und heiß, z. B. Singapur, Manaus', 'Always wet and hot, e.g. Singapore, Manaus', 1, 21.5),
 (2, 'BWh', 'Heißes Wüstenklima', 'Hot desert climate', 'Heiß und trocken, z. B. Riad, Phoenix', 'Hot and dry, e.g. Riyadh, Phoenix', 1, 7.5),
 (3, 'Cfa', 'Feuchtes subtropisches Klima', 'Humid subtropical climate', 'Heiße, feuchte Sommer, z. B. Shanghai, Houston', 'Hot, humid summers, e.g. Shanghai, Houston', 1, 11.0),
 (4, 'Cfb', 'Gemäßigtes Seeklima', 'Temperate oceanic climate', 'Mild und feucht, z. B. Hamburg, London', 'Mild and humid, e.g. Hamburg, London', 1, 7.2),
 (5, 'Dfb', 'Feuchtkontinentales Klima', 'Humid continental climate', 'Warme Sommer, kalte Winter, z. B. Moskau, Toronto', 'Warm summers, cold winters, e.g. Moscow, Toronto', 1, 5.0),
 (6, 'ET', 'Tundrenklima', 'Tundra climate', 'Kalt, kurzer kühler Sommer, z. B. Spitzbergen', 'Cold with a short cool summer, e.g. Svalbard', 1, 2.0);

-- ---------------------------------------------------------------- Klimakarten: Platzhalter-PNGs (8x8, hellgrau)
-- TypeOfDocumentData 1 = ImagePng. Das Bild steht in RawData1..8 hintereinander, gültig sind die ersten
-- RawDataLength Bytes. Dokument 2 ist auf RawData1 und RawData2 verteilt (RawData2 mit 8 Füllbytes).
INSERT INTO Dokumente (Id, Description, DescriptionEn, RawData1, RawData2, RawDataLength, TypeOfDocument, TypeOfDocumentData) VALUES
 (1, 'Klimakarte Afrika: UV-Strahlung (Platzhalter)', 'Climate map Africa: UV radiation (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (2, 'Klimakarte Afrika: Minimaltemperatur (Platzhalter)', 'Climate map Africa: minimum temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F494441', X'5478DA63F88003300C2D090054E2B401054666990000000049454E44AE4260820000000000000000', 72, 0, 1),
 (3, 'Klimakarte Afrika: Maximaltemperatur (Platzhalter)', 'Climate map Africa: maximum temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (4, 'Klimakarte Afrika: mittlere Temperatur (Platzhalter)', 'Climate map Africa: mean temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (5, 'Klimakarte Australien: UV-Strahlung (Platzhalter)', 'Climate map Australia: UV radiation (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (6, 'Klimakarte Australien: Minimaltemperatur (Platzhalter)', 'Climate map Australia: minimum temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (7, 'Klimakarte Australien: Maximaltemperatur (Platzhalter)', 'Climate map Australia: maximum temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1),
 (8, 'Klimakarte Australien: mittlere Temperatur (Platzhalter)', 'Climate map Australia: mean temperature (placeholder)', X'89504E470D0A1A0A0000000D49484452000000080000000808020000004B6D29DC0000000F4944415478DA63F88003300C2D090054E2B401054666990000000049454E44AE426082', NULL, 72, 0, 1);

-- TypeOfKlimaWert: 1 UV_Strahlung, 2 MinimalTemperatur, 3 MaximalTemperatur, 4 MittlereTemperatur.
-- TypeOfRegion: 1 Afrika, 3 Australien.
INSERT INTO KlimaImageAssignments (Id, TypeOfKlimaWert, TypeOfRegion, Image_Id) VALUES
 (1, 1, 1, 1),
 (2, 2, 1, 2),
 (3, 3, 1, 3),
 (4, 4, 1, 4),
 (5, 1, 3, 5),
 (6, 2, 3, 6),
 (7, 3, 3, 7),
 (8, 4, 3, 8);

-- ---------------------------------------------------------------- Systemkonfiguration
-- Klima/ColorTable: Köppen-Kürzel (wie KlimaZonenDaten.KoeppenKlassifikationen) = Farbe #RRGGBB, durch ';' getrennt.
-- Demo/PolSelecFormStoffe: Ids der PolSelecFormStoffe der Demoversion, durch ';' getrennt.
-- Demo/RecyclingMessreihen: Ids der PropertyChanges (Recycling-Messreihen) der Demoversion, durch ';' getrennt.
INSERT INTO SystemConfigurations (Id, Section, "Key", Value, Kommentar) VALUES
 (1, 'Klima', 'ColorTable', 'Af=#0000FF;BWh=#FF0000;Cfa=#C8FF50;Cfb=#64FF50;Dfb=#37C8FF;ET=#B2B2B2', 'Farben der Klimazonen (Köppen-Kürzel=#RRGGBB;...)'),
 (2, 'Demo', 'PolSelecFormStoffe', '1;3;5;7', 'Ids der PolSelecFormStoffe in der Demoversion: PA6, PP, POM, PC'),
 (3, 'Demo', 'RecyclingMessreihen', '1;2', 'Ids der PropertyChanges in der Demoversion: PA6-GF30 Zug-E-Modul, PP MVR');

COMMIT;
