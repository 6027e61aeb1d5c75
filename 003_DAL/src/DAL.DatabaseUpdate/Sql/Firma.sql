-- Tabellen einer Firma: $KONSTANTEN$ usw. ersetzt Tabellennamen.ReplaceTablenames durch die Tabellennamen der Firma.
-- Läuft bei jedem Datenbank-Update erneut, daher ist jede Anweisung idempotent.
-- newid() legt das Master-Skript an. Spaltennamen unquotiert und so geschrieben wie im Code.

CREATE TABLE IF NOT EXISTS $KONSTANTEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kennung varchar(20) NOT NULL,
	Nummer integer NOT NULL,
	Bezeichnung varchar(100) NOT NULL,
	Wert varchar(4000),
	Steuerkonstante boolean NOT NULL DEFAULT false,
	UNIQUE (Kennung, Nummer)
);

CREATE TABLE IF NOT EXISTS $ADRESSEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Nummer integer,
	MatchCode varchar(45),
	Anrede varchar(50),
	Titel varchar(50),
	Vorname varchar(50),
	Zuname varchar(50),
	Name2 varchar(50),
	Name3 varchar(50),
	Strasse varchar(50),
	Land varchar(10),
	PLZ varchar(10),
	Ort varchar(50),
	Telefon varchar(50),
	Telefon2 varchar(50),
	Mobiltelefon varchar(50),
	Fax varchar(50),
	eMail varchar(100),
	Homepage varchar(100),
	PersönlicheAnrede varchar(50),
	Adressgruppe varchar(20),
	Adressart varchar(50),
	WerbeCodes varchar(255),
	WichtigeBemerkung boolean NOT NULL DEFAULT false,
	Bemerkung varchar(16000),
	Gelöscht boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS $ARTIKEL$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Artikelnummer varchar(20) NOT NULL DEFAULT '',
	Artikelcode varchar(20) NOT NULL DEFAULT '',
	MatchCode varchar(45),
	Bezeichnung varchar(1000) NOT NULL DEFAULT '',
	Warengruppe uuid,
	Text uuid,
	Nachkommastellen integer,
	Rabatt boolean NOT NULL DEFAULT false,
	Internetartikel boolean NOT NULL DEFAULT false,
	EinzelstückVerwaltung boolean NOT NULL DEFAULT false,
	Verkaufspreis double precision,
	Verkaufspreisdatum timestamp,
	Verrechnungsmenge double precision,
	VerrechnungsmengeEinheit uuid,
	Biersteuer double precision,
	Litermenge double precision,
	Umsatzsteuerschlüssel uuid,
	Erlöskonto uuid,
	Wareneinkaufskonto uuid,
	Währung uuid,
	Preiscode uuid,
	Statistik uuid,
	Aktiv boolean NOT NULL DEFAULT false,
	BN_Einkaufspreis boolean NOT NULL DEFAULT false,
	BN_Verkaufspreis boolean NOT NULL DEFAULT false,
	Etikettendruck boolean NOT NULL DEFAULT false,
	Hersteller boolean NOT NULL DEFAULT false,
	Lagerartikel boolean NOT NULL DEFAULT false,
	Rückstand boolean NOT NULL DEFAULT false,
	Seriennummer boolean NOT NULL DEFAULT false,
	Teillieferung boolean NOT NULL DEFAULT false,
	Etikettenformular uuid,
	Verpackungsmenge double precision,
	VerpackungsmengeEinheit uuid,
	Lager uuid,
	Lagerplatz varchar(20),
	Garantiepreis double precision,
	Einstandspreis double precision,
	Einkaufspreis double precision,
	Batchnummer varchar(20),
	WichtigeBemerkung boolean NOT NULL DEFAULT false,
	Bemerkung varchar(16000),
	Gelöscht boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS $ARTIKELZUSATZDATEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Mindestbestand double precision,
	Höchstbestand double precision,
	Gewicht double precision,
	Gewichteinheit uuid,
	Gewichtmengeneinheit uuid,
	Bestellrhytmus double precision,
	EAN_Nummer varchar(50),
	Tarifnummer varchar(50),
	Kalkulationszeit double precision,
	VAR_Kosten double precision,
	Vollkosten double precision,
	Nettopreis double precision,
	Breite double precision,
	Materialzusammensetzung1 varchar(255),
	Materialzusammensetzung2 varchar(255),
	Ursprung varchar(50),
	TextcaAndrucken boolean NOT NULL DEFAULT false,
	Bonus boolean NOT NULL DEFAULT false,
	GiftKlasse varchar(50),
	Oberflaeche uuid,
	Materialart uuid,
	Abriebgruppe uuid,
	Frostbestaendig boolean NOT NULL DEFAULT false,
	DrarodorWarengruppe double precision
);

CREATE TABLE IF NOT EXISTS $ARTIKELSTAFFELPREIS$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Ab_Menge1 double precision,
	Preis1 double precision,
	Ab_Menge2 double precision,
	Preis2 double precision,
	Ab_Menge3 double precision,
	Preis3 double precision,
	Ab_Menge4 double precision,
	Preis4 double precision,
	Ab_Menge5 double precision,
	Preis5 double precision,
	Ab_Menge6 double precision,
	Preis6 double precision,
	Ab_Menge7 double precision,
	Preis7 double precision,
	Ab_Menge8 double precision,
	Preis8 double precision,
	Ab_Menge9 double precision,
	Preis9 double precision,
	Ab_Menge10 double precision,
	Preis10 double precision
);

CREATE TABLE IF NOT EXISTS $PREISLISTEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Preisliste uuid,
	Verkaufspreis double precision,
	Verrechnungsmenge double precision,
	VerrechnungsmengeEinheit uuid,
	GültikkeitAb timestamp
);

CREATE TABLE IF NOT EXISTS $ARTIKELFREMDSPRACHE$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Sprache uuid,
	Bezeichnung varchar(1000),
	VerrechnungsmengeEinheit varchar(10),
	VerpackungsmengeEinheit varchar(10)
);

CREATE TABLE IF NOT EXISTS $ARTIKELBATCHNUMMER$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Artikelnummer varchar(20) NOT NULL DEFAULT '',
	Batchnummer integer NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS $EINKAUFSPREISE$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Lieferant uuid,
	Lieferant_Artikelnummer varchar(50),
	Lieferant_Bezeichnung varchar(1000),
	Lieferant_Bemerkung varchar(255),
	Produzent varchar(50),
	EAN_Nummer varchar(50),
	Einkaufspreis double precision,
	Währung uuid,
	Menge double precision,
	Verrechnungsmenge double precision,
	VerrechnungsmengeEinheit uuid,
	Einkaufsfaktor double precision,
	Verkaufsfaktor double precision,
	Lieferant_Einkaufspreis double precision,
	Lieferant_Einstandspreis double precision,
	Datum timestamp
);

CREATE TABLE IF NOT EXISTS $LAGERBEWEGUNGEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid,
	Artikelbezeichnung varchar(1000),
	Menge double precision,
	Verrechnungsmenge double precision,
	EK_Preis double precision,
	EK_Faktor double precision,
	VK_Preis double precision,
	ES_Preis double precision,
	Konditionenrabatt double precision,
	Sonderrabatt double precision,
	Nachschlag double precision,
	Zuschlag double precision,
	Auftragsnummer integer,
	Belegnummer integer,
	Datum timestamp,
	Satzart uuid,
	Lager uuid,
	Lagerplatz varchar(20) NOT NULL DEFAULT '',
	Auftragsart uuid,
	Währungskurs double precision,
	ProduktionsID varchar(50),
	VerwaltungsID uuid,
	LieferantID uuid
);

CREATE TABLE IF NOT EXISTS $AKTIVITAETEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid,
	ErfassungsDatum timestamp,
	Erfasser uuid,
	Verantwortlicher uuid,
	Status uuid,
	Beschreibung varchar(255),
	Bemerkung varchar(3000) NOT NULL DEFAULT '',
	Termin timestamp
);

-- Projektschalter 0: ProgrammUpdateDurchfuehrenJN liest Wert.Substring(0,1) vor allen anderen Start-Updates
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'PRJSCHALTER', 0, 'Projektschalter', ' ', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'PRJSCHALTER' AND Nummer = 0);

-- Konfigurationen der Firma (Kennung = Name aus DAL.Konfiguration.KonfigurationKennung)
CREATE TABLE IF NOT EXISTS $KONFIGURATION$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kennung varchar(50) NOT NULL,
	Nummer integer NOT NULL,
	Bezeichnung varchar(100) NOT NULL DEFAULT '',
	Wert varchar(8000),
	UNIQUE (Kennung, Nummer)
);

-- Rolle eines Benutzers in der Firma ("*" = kein Zugriff) und seine Adresse
CREATE TABLE IF NOT EXISTS $BERECHTIGUNGEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Benutzername varchar(50) NOT NULL UNIQUE,
	Benutzerrolle varchar(20) NOT NULL DEFAULT '',
	Kontakt uuid
);

-- Benutzerrollen, die das Programm kennt: "*" sperrt die Firma, "D" zeigt die Übersicht
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'BENUTZERROLLE', 0, 'Kein Zugriff auf die Firma', '*', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'BENUTZERROLLE' AND Nummer = 0);
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'BENUTZERROLLE', 1, 'Mit Übersicht', 'D', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'BENUTZERROLLE' AND Nummer = 1);

-- Auftragsart 1 = Rechnung, die Belegdruck vorwählt
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'AUFTRAGART', 1, 'Rechnung', 'RE', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'AUFTRAGART' AND Nummer = 1);

-- Bestellart 1, die Belegdruck vorwählt
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'BESTART', 1, 'Bestellung', 'BE', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'BESTART' AND Nummer = 1);

-- Textbausteine (M3): Texte je Kennung und Nummer (z.B. MAHN mit der Mahnstufe), mit den
-- Konstanten, mit denen ein Textbaustein verbucht wird
CREATE TABLE IF NOT EXISTS $TEXTBAUSTEINE$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kennung varchar(10) NOT NULL,
	Nummer integer NOT NULL,
	Bezeichnung varchar(50) NOT NULL DEFAULT '',
	Text varchar(65000) NOT NULL DEFAULT '',
	Erlöskonto uuid,
	Warengruppe uuid,
	Umsatzsteuerschlüssel uuid,
	Mengeneinheit uuid,
	UNIQUE (Kennung, Nummer)
);

-- Aktivitäten (M13) und Rechnungsanschriften (M7)
-- Rechnungsanschriften: die Rechnungsanschriften eines Kunden (KundenID)
-- aus einer Adresse (AnschriftID) mit der UID-Nummer der Anschrift
CREATE TABLE IF NOT EXISTS $RECHNUNGSANSCHRIFTEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	KundenID uuid NOT NULL,
	AnschriftID uuid,
	Anrede varchar(50),
	Zuname varchar(50),
	Vorname varchar(50),
	Name2 varchar(50),
	Name3 varchar(50),
	Strasse varchar(50),
	Land varchar(10),
	PLZ varchar(10),
	Ort varchar(50),
	UID_Nr varchar(50)
);

-- Aktivitäten: die Aktivitätenverwaltung wählt den ersten und letzten Status (AKTSTATUS) vor
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'AKTSTATUS', 1, 'offen', '', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'AKTSTATUS' AND Nummer = 1);

-- Kontakte (M1, M16, M17): Zusatzdaten je Adressart, Ansprechpartner, Kundeninfo, Postleitzahlen.
-- Konstanten-Spalten halten die ID der Konstante, Vertreter1/2 die ID einer Adresse.
CREATE TABLE IF NOT EXISTS $KUNDENZUSATZDATEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid NOT NULL UNIQUE,
	Preisliste uuid,
	Branche uuid,
	Kundengruppe uuid,
	Versandart uuid,
	Lieferbedingung uuid,
	Zahlungsbedingung uuid,
	Währung uuid,
	Sprache uuid,
	Verkaufsgebiet uuid,
	Rechnungsart uuid,
	Erlöskontogruppe uuid,
	Bankverbindungstext uuid,
	Umsatzsteuergruppe uuid,
	Umsatzsteuerbefreiungstext uuid,
	Anzahl_Rechnungen double precision,
	Anzahl_Auftragsbest double precision,
	Anzahl_Lieferscheine double precision,
	Anzahl_Angebote double precision,
	VerrechnungskontoFIBU double precision,
	UID_NR varchar(20),
	BLZ double precision,
	Konto varchar(20),
	Kreditlimit double precision,
	Vertreter1 uuid,
	Vertreter2 uuid,
	PfandBerechnen boolean NOT NULL DEFAULT false,
	HogastMNR double precision,
	HogastGLN varchar(20),
	BN_Preis boolean NOT NULL DEFAULT false,
	FASteuernummer varchar(50),
	Abgabenkonto varchar(50),
	Vollmacht varchar(50)
);

CREATE TABLE IF NOT EXISTS $LIEFERANTENZUSATZDATEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid NOT NULL UNIQUE,
	Preisliste uuid,
	Branche uuid,
	Lieferantengruppe uuid,
	Versandart uuid,
	Lieferbedingung uuid,
	Zahlungsbedingung uuid,
	Währung uuid,
	Sprache uuid,
	Wareneingangskontogruppe uuid,
	Umsatzsteuergruppe uuid,
	AnzahlBestellformulare double precision,
	Kundennummer varchar(35),
	VerrechnungskontoFIBU double precision
);

CREATE TABLE IF NOT EXISTS $MITARBEITERZUSATZDATEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid NOT NULL UNIQUE,
	Kürzel varchar(10)
);

CREATE TABLE IF NOT EXISTS $ANSPRECHPARTNER$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid NOT NULL,
	Ansprechpartner uuid NOT NULL
);

-- Rechnungspositionen je Kunde (Kontakt), Auftragsart = Nummer der Konstante AUFTRAGART
CREATE TABLE IF NOT EXISTS $KUNDENINFO$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kontakt uuid NOT NULL,
	Rechnungsnummer integer NOT NULL,
	Rechnungsdatum timestamp NOT NULL,
	Auftragsart integer NOT NULL DEFAULT 1,
	Positionsnummer integer NOT NULL,
	Artikelnummer varchar(20),
	ArtikelCode varchar(20),
	Bezeichnung varchar(16000),
	Menge double precision,
	Preis double precision,
	Konditionenrabatt double precision,
	Sonderrabatt double precision,
	Positionswert double precision,
	Währung varchar(10)
);

CREATE TABLE IF NOT EXISTS $POSTLEITZAHLEN$ (
	PLZ varchar(10) NOT NULL,
	Ort varchar(50) NOT NULL,
	PRIMARY KEY (PLZ, Ort)
);

-- Adressarten, nach denen die Adressmaske ihre Zusatzdaten zeigt (K, L, M) und die Vertreter (V)
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'ADRESSART', 1, 'Kunde', 'K', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'ADRESSART' AND Nummer = 1);
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'ADRESSART', 2, 'Lieferant', 'L', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'ADRESSART' AND Nummer = 2);
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'ADRESSART', 3, 'Mitarbeiter', 'M', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'ADRESSART' AND Nummer = 3);
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'ADRESSART', 4, 'Vertreter', 'V', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'ADRESSART' AND Nummer = 4);

-- Artikel (M2, M14): die Batchnummern eines Artikels zeigen, wann sie erstellt wurden; die
-- offenen Mengen aus Aufträgen (Rückstand) und Bestellungen führen Auftragsbearbeitung und Bestellwesen
ALTER TABLE $ARTIKELBATCHNUMMER$ ADD COLUMN IF NOT EXISTS ErstelltAm timestamp;
ALTER TABLE $ARTIKEL$ ADD COLUMN IF NOT EXISTS Rückstand_Menge double precision NOT NULL DEFAULT 0;
ALTER TABLE $ARTIKEL$ ADD COLUMN IF NOT EXISTS InBe_Menge double precision NOT NULL DEFAULT 0;

-- Mengeneinheit und Währung, die ein neuer Artikel bekommt (Standardwerte: Nummer 0)
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'MENGENEINH', 0, 'Stück', 'Stk', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = 0);
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'WAEHRUNG', 0, 'EUR', '1', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = 0);

-- Die Exporte wählen in Branche, Kundengruppe, Preisliste und Verkaufsgebiet den ersten und letzten Eintrag vor: je "keine" (Nummer 0)
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT k.Kennung, 0, 'keine', '', true FROM (VALUES ('BRANCHE'), ('KUNDENGRP'), ('PREISLISTE'), ('VERKGEB')) AS k (Kennung)
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = k.Kennung AND Nummer = 0);

-- Einkaufs-, Verkaufskonditionen und Vertreterprovisionen (M4, M5, M6): je Lieferant, Kunde oder
-- Vertreter (und Kunde), Preisliste, Warengruppe und Artikel (Konstanten, Adressen und Artikel als ID;
-- NULL = alle) gültig von/bis, bis zu fünf Mengenstaffeln mit ihrem Rabatt, Preis oder ihrer Provision
CREATE TABLE IF NOT EXISTS $EINKAUFSKONDITIONEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Lieferant uuid,
	Preisliste uuid,
	Warengruppe uuid,
	Artikel uuid,
	GültigVon timestamp NOT NULL,
	GültigBis timestamp NOT NULL,
	Bis_Menge_1 double precision NOT NULL DEFAULT 0,
	Bis_Menge_2 double precision NOT NULL DEFAULT 0,
	Bis_Menge_3 double precision NOT NULL DEFAULT 0,
	Bis_Menge_4 double precision NOT NULL DEFAULT 0,
	Bis_Menge_5 double precision NOT NULL DEFAULT 0,
	Rabatt_1 double precision NOT NULL DEFAULT 0,
	Rabatt_2 double precision NOT NULL DEFAULT 0,
	Rabatt_3 double precision NOT NULL DEFAULT 0,
	Rabatt_4 double precision NOT NULL DEFAULT 0,
	Rabatt_5 double precision NOT NULL DEFAULT 0,
	Einkaufspreis_1 double precision NOT NULL DEFAULT 0,
	Einkaufspreis_2 double precision NOT NULL DEFAULT 0,
	Einkaufspreis_3 double precision NOT NULL DEFAULT 0,
	Einkaufspreis_4 double precision NOT NULL DEFAULT 0,
	Einkaufspreis_5 double precision NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS $VERKAUFSKONDITIONEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kunde uuid,
	Preisliste uuid,
	Warengruppe uuid,
	Artikel uuid,
	GültigVon timestamp NOT NULL,
	GültigBis timestamp NOT NULL,
	Bis_Menge_1 double precision NOT NULL DEFAULT 0,
	Bis_Menge_2 double precision NOT NULL DEFAULT 0,
	Bis_Menge_3 double precision NOT NULL DEFAULT 0,
	Bis_Menge_4 double precision NOT NULL DEFAULT 0,
	Bis_Menge_5 double precision NOT NULL DEFAULT 0,
	Rabatt_1 double precision NOT NULL DEFAULT 0,
	Rabatt_2 double precision NOT NULL DEFAULT 0,
	Rabatt_3 double precision NOT NULL DEFAULT 0,
	Rabatt_4 double precision NOT NULL DEFAULT 0,
	Rabatt_5 double precision NOT NULL DEFAULT 0,
	Verkaufspreis_1 double precision NOT NULL DEFAULT 0,
	Verkaufspreis_2 double precision NOT NULL DEFAULT 0,
	Verkaufspreis_3 double precision NOT NULL DEFAULT 0,
	Verkaufspreis_4 double precision NOT NULL DEFAULT 0,
	Verkaufspreis_5 double precision NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS $VERTRETERPROVISIONEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Vertreter uuid,
	Kunde uuid,
	Preisliste uuid,
	Warengruppe uuid,
	Artikel uuid,
	GültigVon timestamp NOT NULL,
	GültigBis timestamp NOT NULL,
	Bis_Menge_1 double precision NOT NULL DEFAULT 0,
	Bis_Menge_2 double precision NOT NULL DEFAULT 0,
	Bis_Menge_3 double precision NOT NULL DEFAULT 0,
	Bis_Menge_4 double precision NOT NULL DEFAULT 0,
	Bis_Menge_5 double precision NOT NULL DEFAULT 0,
	Provision_1 double precision NOT NULL DEFAULT 0,
	Provision_2 double precision NOT NULL DEFAULT 0,
	Provision_3 double precision NOT NULL DEFAULT 0,
	Provision_4 double precision NOT NULL DEFAULT 0,
	Provision_5 double precision NOT NULL DEFAULT 0
);

-- Artikellisten und Etiketten (M8-M11, M18): Etiketten ohne Fremdsprache ("keine", Nummer 0)
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT 'SPRACHE', 0, 'keine', '', true
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = 'SPRACHE' AND Nummer = 0);

-- Artikel-Verkaufspreisliste (M11): Artikelliste, Preisänderung, Verkaufspreisliste und Etiketten wählen
-- beim Öffnen den ersten Eintrag der Warengruppen und Etikettenformulare vor: je "keine" (Nummer 0)
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT k.Kennung, 0, 'keine', '', true FROM (VALUES ('WARENGRP'), ('ETIKETTFORM')) AS k (Kennung)
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = k.Kennung AND Nummer = 0);

-- Belege (A1, A2): Kopfzeilen und Positionen der Angebote, Aufträge, Materialscheine und Bestellungen.
-- Kopfzeilenart = DAL.Auftrag.Kopfzeilenart (1 Bestellung, 2 Angebot, 3 Auftrag, 8 Materialerfassung);
-- Verwaltungsnummer aus den Belegnummern der Art, Auftragsbestätigungs-, Lieferschein- und Rechnungsnummer
-- aus denen der Belege (0 = noch keine). KundenID = Kunde bzw. Lieferant, Rechnungsempfänger = ID der
-- Rechnungsanschrift (00000000-… = an den Kunden); Anrede bis Ort: die Anschrift beim Erfassen.
-- Auftragsart = Konstante AUFTRAGART (Bestellung: BESTART). Auftragswert = Summe netto nach Auftragsrabatt
-- (< 0: Prozent, > 0: Betrag). Die Archive halten dieselben Spalten.
CREATE TABLE IF NOT EXISTS $KOPFZEILEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Kopfzeilenart integer NOT NULL,
	Verwaltungsnummer integer NOT NULL,
	KundenID uuid,
	Rechnungsempfänger uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
	Anrede varchar(50),
	Zuname varchar(50),
	Vorname varchar(50),
	Name2 varchar(50),
	Name3 varchar(50),
	Strasse varchar(50),
	Land varchar(10),
	PLZ varchar(10),
	Ort varchar(50),
	UID_NR varchar(20),
	Auftragsart uuid,
	Bezeichnung varchar(100) NOT NULL DEFAULT '',
	Bestellzeichen varchar(50) NOT NULL DEFAULT '',
	Angebotsdatum timestamp,
	Auftragsdatum timestamp,
	Lieferdatum timestamp,
	Angebotsnummer integer NOT NULL DEFAULT 0,
	Auftragsbestätigungsnummer integer NOT NULL DEFAULT 0,
	Auftragsbestätigungsdatum timestamp,
	Lieferscheinnummer integer NOT NULL DEFAULT 0,
	Lieferscheindatum timestamp,
	Rechnungsnummer integer NOT NULL DEFAULT 0,
	Rechnungsdatum timestamp,
	Preisliste uuid,
	Währung uuid,
	Zahlungsbedingung uuid,
	Lieferbedingung uuid,
	Versandart uuid,
	Sprache uuid,
	Rechnungsart uuid,
	Umsatzsteuerbefreiungstext uuid,
	Vertreter1 uuid,
	BN_Preis boolean NOT NULL DEFAULT false,
	Auftragsrabatt double precision NOT NULL DEFAULT 0,
	Auftragswert double precision NOT NULL DEFAULT 0,
	Einleitungstext varchar(4000) NOT NULL DEFAULT '',
	Zusatztext varchar(4000) NOT NULL DEFAULT '',
	Gedruckt integer NOT NULL DEFAULT 0,
	UNIQUE (Kopfzeilenart, Verwaltungsnummer)
);

-- Positionen einer Kopfzeile (KopfzeileID) in der Reihenfolge Positionsnummer; ArtikelID NULL = Textzeile.
-- Bezeichnung = Text der Position, Bestellmenge = bestellte, Liefermenge = gelieferte bzw. verrechnete Menge;
-- Preis je Verrechnungsmenge, Rabatte in Prozent, Biersteuer je Mengeneinheit, Umsatzsteuer = Satz in Prozent.
-- Lieferscheinnummer/-datum: der Lieferschein, mit dem die Position geliefert wurde; Gebucht = die Menge,
-- die schon als Lagerbewegung abgebucht ist.
CREATE TABLE IF NOT EXISTS $POSITIONEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	KopfzeileID uuid NOT NULL,
	Positionsnummer integer NOT NULL,
	ArtikelID uuid,
	Artikelnummer varchar(20) NOT NULL DEFAULT '',
	Artikelcode varchar(20) NOT NULL DEFAULT '',
	Bezeichnung varchar(16000) NOT NULL DEFAULT '',
	Zusatztext varchar(4000) NOT NULL DEFAULT '',
	Datum timestamp,
	Bestellmenge double precision NOT NULL DEFAULT 0,
	Liefermenge double precision NOT NULL DEFAULT 0,
	Nachkommastellen integer NOT NULL DEFAULT 0,
	Mengeneinheit uuid,
	Preis double precision NOT NULL DEFAULT 0,
	Verrechnungsmenge double precision NOT NULL DEFAULT 1,
	Konditionenrabatt double precision NOT NULL DEFAULT 0,
	Sonderrabatt double precision NOT NULL DEFAULT 0,
	Biersteuer double precision NOT NULL DEFAULT 0,
	Einstandspreis double precision NOT NULL DEFAULT 0,
	Umsatzsteuer double precision NOT NULL DEFAULT 0,
	Warengruppe uuid,
	Lieferscheinnummer integer NOT NULL DEFAULT 0,
	Lieferscheindatum timestamp,
	Gebucht double precision NOT NULL DEFAULT 0
);
CREATE INDEX IF NOT EXISTS $POSITIONEN$_KopfzeileID ON $POSITIONEN$ (KopfzeileID);

CREATE TABLE IF NOT EXISTS $KOPFZEILENARCHIV$ (LIKE $KOPFZEILEN$ INCLUDING ALL);
CREATE TABLE IF NOT EXISTS $POSITIONENARCHIV$ (LIKE $POSITIONEN$ INCLUDING ALL);

-- Belegdruck (ABRELI): Speditionsdaten eines Auftrags (Auftragsnummer = Verwaltungsnummer) oder
-- eines Lieferscheins, die der Beleg bei Projektschalter SPEDITION druckt
CREATE TABLE IF NOT EXISTS $SPEDITIONKOPFDATEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Auftragsnummer integer,
	Lieferscheinnummer integer,
	Anrede varchar(50),
	Zuname varchar(50),
	Vorname varchar(50),
	Name2 varchar(50),
	Name3 varchar(50),
	Strasse varchar(50),
	Land varchar(10),
	PLZ varchar(10),
	Ort varchar(50),
	Empfaenger varchar(500),
	Von varchar(50),
	Nach varchar(50),
	Beilagen varchar(500),
	TotalGewicht double precision,
	Zeichen1 varchar(50), Anzahl1 varchar(20), Inhalt1 varchar(100), Gewicht1 double precision,
	Zeichen2 varchar(50), Anzahl2 varchar(20), Inhalt2 varchar(100), Gewicht2 double precision,
	Zeichen3 varchar(50), Anzahl3 varchar(20), Inhalt3 varchar(100), Gewicht3 double precision,
	Zeichen4 varchar(50), Anzahl4 varchar(20), Inhalt4 varchar(100), Gewicht4 double precision,
	Zeichen5 varchar(50), Anzahl5 varchar(20), Inhalt5 varchar(100), Gewicht5 double precision,
	Zeichen6 varchar(50), Anzahl6 varchar(20), Inhalt6 varchar(100), Gewicht6 double precision
);

-- Lagerbuchhaltung und Inventur (L1-L4, I1-I7): Satzarten der Lagerbewegungen (Wert + Zugang, - Abgang)
-- und das Lager 0, das eine Bewegung ohne Lager des Artikels bekommt
INSERT INTO $KONSTANTEN$ (Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
SELECT s.Kennung, s.Nummer, s.Bezeichnung, s.Wert, true
FROM (VALUES ('LAGERBEW', 1, 'Zugang', '+'), ('LAGERBEW', 2, 'Abgang', '-'), ('LAGERBEW', 3, 'Inventur', ''),
	('LAGERBEW', 4, 'Lieferschein/Rechnung', '-'), ('LAGERNR', 0, 'Lager', '')) AS s (Kennung, Nummer, Bezeichnung, Wert)
WHERE NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = s.Kennung AND Nummer = s.Nummer);

-- Abgespeicherter Artikelbestand je Inventurstichtag, Artikel, Lager, Lagerplatz und ProduktionsID mit der
-- gezählten Menge (NULL = nicht gezählt), dem Inventurpreis und der Abwertung in Prozent
CREATE TABLE IF NOT EXISTS $INVENTUR$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Stichtag timestamp NOT NULL,
	ArtikelID uuid NOT NULL,
	Lager uuid,
	Lagerplatz varchar(20) NOT NULL DEFAULT '',
	ProduktionsID varchar(50) NOT NULL DEFAULT '',
	Bestand double precision NOT NULL DEFAULT 0,
	Inventurbestand double precision,
	InventurPreis double precision NOT NULL DEFAULT 0,
	Abwertung double precision NOT NULL DEFAULT 0,
	Bemerkung varchar(255) NOT NULL DEFAULT ''
);

-- Länge je Einzelstück (ProduktionsID) eines Artikels
CREATE TABLE IF NOT EXISTS $STUECKLAENGEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	ArtikelID uuid NOT NULL,
	ProduktionsID varchar(50) NOT NULL,
	Länge double precision NOT NULL DEFAULT 0,
	UNIQUE (ArtikelID, ProduktionsID)
);

-- Auftragslisten und Folgearbeiten (A6-A8): Offene Posten je Rechnung (Beleg_Nummer = Rechnungsnummer), die der
-- Tagesabschluss übernimmt: Kunde, Auftragsart (Rechnungsart im Journal), Währung, Bruttobetrag (Auftragswert) und
-- Umsatzsteuer, Fälligkeit nach der Zahlungsbedingung; Zahlung = bezahlter Betrag (zuletzt am BezahltAm),
-- Mahnzahl = Mahnstufe der letzten Mahnung, Fibu = an die Buchhaltung übergeben
CREATE TABLE IF NOT EXISTS $OFFENEPOSTEN$ (
	ID uuid PRIMARY KEY DEFAULT newid(),
	KopfzeileID uuid NOT NULL UNIQUE,
	KundenID uuid,
	Beleg_Nummer integer NOT NULL,
	Beleg_Datum timestamp NOT NULL,
	Auftragsart uuid,
	Währung uuid,
	Auftragswert double precision NOT NULL DEFAULT 0,
	USTBetrag double precision NOT NULL DEFAULT 0,
	Zahlung double precision NOT NULL DEFAULT 0,
	BezahltAm timestamp,
	Fällig timestamp NOT NULL,
	Mahnzahl integer NOT NULL DEFAULT 0,
	Fibu boolean NOT NULL DEFAULT false
);
-- Materiallisten: LKZ einer Position = 21, sobald sie auf einer gedruckten Materialliste stand (0 = neu, "nur Änderungen")
ALTER TABLE $POSITIONEN$ ADD COLUMN IF NOT EXISTS LKZ integer NOT NULL DEFAULT 0;
ALTER TABLE $POSITIONENARCHIV$ ADD COLUMN IF NOT EXISTS LKZ integer NOT NULL DEFAULT 0;
