-- Kundenstatistik: je Position mit Artikel der Rechnungen (Kopfzeilenart 3, Rechnungsnummer > 0) vom 1.1. des
-- Vorjahres bis zum Ende des Zeitraums (@DATUMVON, @DATUMBIS) eine Zeile mit Kunde (Rechnungsempfaenger; das
-- Kommando ersetzt die JOIN-Zeile durch die des Warenempfaengers), Vertreter, Branche, Kundengruppe,
-- Verkaufsgebiet, Warengruppe und Artikel, in den Bereichen von Kunde, Vertreter, Branche, Kundengruppe und
-- Verkaufsgebiet. Die erste Abfrage liest die Rechnungen im Archiv (der Tagesabschluss archiviert sie), die zweite die
-- aktuellen Auftraege; KundenStatistikSQLCommand schneidet ohne "inkl. aktuelle Auftraege" die zweite ab
-- und haengt das ORDER BY an. Auftragsart = Nummer der Konstante AUFTRAGART (> 10 Gutschrift).
-- Ohne Zuordnung Nummer 0 und ''.
-- Umlaute nur in der JOIN-Zeile, die das Kommando woertlich ersetzt (UTF-8, gelesen mit Encoding.Default).
SELECT ak.Rechnungsnummer, ak.Rechnungsdatum, ak.PLZ, COALESCE(kd.Nummer, 0) AS Kundennummer,
	COALESCE(kd.Vorname, '') AS Vorname, COALESCE(kd.Zuname, '') AS Zuname, COALESCE(aa.Nummer, 0) AS Auftragsart,
	ak.Auftragsrabatt, ak.Auftragswert, EXTRACT(YEAR FROM ak.Rechnungsdatum)::int AS Jahr, EXTRACT(MONTH FROM ak.Rechnungsdatum)::int AS Monat,
	COALESCE(vert1.Nummer, 0) AS Vertreter1, COALESCE(vert1.Vorname, '') AS Vertreter1Vorname, COALESCE(vert1.Zuname, '') AS Vertreter1Zuname,
	COALESCE(wgrp.Nummer, 0) AS Warengruppenummer, COALESCE(wgrp.Bezeichnung, '') AS Warengruppebezeichnung,
	COALESCE(branche.Nummer, 0) AS Branchennummer, COALESCE(branche.Bezeichnung, '') AS Branchenbezeichnung,
	COALESCE(kgrp.Nummer, 0) AS Kundengruppenummer, COALESCE(kgrp.Bezeichnung, '') AS Kundengruppebezeichnung,
	COALESCE(verkgeb.Nummer, 0) AS Verkaufsgebietnummer, COALESCE(verkgeb.Bezeichnung, '') AS Verkaufsgebietbezeichnung,
	art.Artikelnummer, art.Bezeichnung AS Artikelbezeichnung,
	p.Liefermenge, p.Verrechnungsmenge, p.Preis, p.Konditionenrabatt, p.Sonderrabatt, p.Biersteuer, p.Einstandspreis
FROM $KOPFZEILENARCHIV$ ak
JOIN $POSITIONENARCHIV$ p ON p.KopfzeileID = ak.ID
JOIN $ARTIKEL$ art ON art.ID = p.ArtikelID
LEFT JOIN $RECHNUNGSANSCHRIFTEN$ ra ON ra.ID = ak.Rechnungsempfänger
JOIN $ADRESSEN$ kd ON (case when ak.Rechnungsempfänger = '00000000-0000-0000-0000-000000000000' then ak.KundenID else ra.AnschriftID end) = kd.ID
LEFT JOIN $KUNDENZUSATZDATEN$ kz ON kz.Kontakt = kd.ID
LEFT JOIN $ADRESSEN$ vert1 ON vert1.ID = ak.Vertreter1
LEFT JOIN $KONSTANTEN$ aa ON aa.ID = ak.Auftragsart
LEFT JOIN $KONSTANTEN$ wgrp ON wgrp.ID = p.Warengruppe
LEFT JOIN $KONSTANTEN$ branche ON branche.ID = kz.Branche
LEFT JOIN $KONSTANTEN$ kgrp ON kgrp.ID = kz.Kundengruppe
LEFT JOIN $KONSTANTEN$ verkgeb ON verkgeb.ID = kz.Verkaufsgebiet
WHERE ak.Kopfzeilenart = 3 AND ak.Rechnungsnummer > 0
	AND ak.Rechnungsdatum >= @DATUMVON AND ak.Rechnungsdatum <= @DATUMBIS
	AND COALESCE(kd.Nummer, 0) BETWEEN @KDVON AND @KDBIS
	AND COALESCE(vert1.Nummer, 0) BETWEEN @VERTVON AND @VERTBIS
	AND COALESCE(branche.Nummer, 0) BETWEEN @BRANCHEVON AND @BRANCHEBIS
	AND COALESCE(kgrp.Nummer, 0) BETWEEN @KGRPVON AND @KGRPBIS
	AND COALESCE(verkgeb.Nummer, 0) BETWEEN @VERKGEBVON AND @VERKGEBBIS
UNION ALL
SELECT ak.Rechnungsnummer, ak.Rechnungsdatum, ak.PLZ, COALESCE(kd.Nummer, 0),
	COALESCE(kd.Vorname, ''), COALESCE(kd.Zuname, ''), COALESCE(aa.Nummer, 0),
	ak.Auftragsrabatt, ak.Auftragswert, EXTRACT(YEAR FROM ak.Rechnungsdatum)::int, EXTRACT(MONTH FROM ak.Rechnungsdatum)::int,
	COALESCE(vert1.Nummer, 0), COALESCE(vert1.Vorname, ''), COALESCE(vert1.Zuname, ''),
	COALESCE(wgrp.Nummer, 0), COALESCE(wgrp.Bezeichnung, ''),
	COALESCE(branche.Nummer, 0), COALESCE(branche.Bezeichnung, ''),
	COALESCE(kgrp.Nummer, 0), COALESCE(kgrp.Bezeichnung, ''),
	COALESCE(verkgeb.Nummer, 0), COALESCE(verkgeb.Bezeichnung, ''),
	art.Artikelnummer, art.Bezeichnung,
	p.Liefermenge, p.Verrechnungsmenge, p.Preis, p.Konditionenrabatt, p.Sonderrabatt, p.Biersteuer, p.Einstandspreis
FROM $KOPFZEILEN$ ak
JOIN $POSITIONEN$ p ON p.KopfzeileID = ak.ID
JOIN $ARTIKEL$ art ON art.ID = p.ArtikelID
LEFT JOIN $RECHNUNGSANSCHRIFTEN$ ra ON ra.ID = ak.Rechnungsempfänger
JOIN $ADRESSEN$ kd ON (case when ak.Rechnungsempfänger = '00000000-0000-0000-0000-000000000000' then ak.KundenID else ra.AnschriftID end) = kd.ID
LEFT JOIN $KUNDENZUSATZDATEN$ kz ON kz.Kontakt = kd.ID
LEFT JOIN $ADRESSEN$ vert1 ON vert1.ID = ak.Vertreter1
LEFT JOIN $KONSTANTEN$ aa ON aa.ID = ak.Auftragsart
LEFT JOIN $KONSTANTEN$ wgrp ON wgrp.ID = p.Warengruppe
LEFT JOIN $KONSTANTEN$ branche ON branche.ID = kz.Branche
LEFT JOIN $KONSTANTEN$ kgrp ON kgrp.ID = kz.Kundengruppe
LEFT JOIN $KONSTANTEN$ verkgeb ON verkgeb.ID = kz.Verkaufsgebiet
WHERE ak.Kopfzeilenart = 3 AND ak.Rechnungsnummer > 0
	AND ak.Rechnungsdatum >= @DATUMVON AND ak.Rechnungsdatum <= @DATUMBIS
	AND COALESCE(kd.Nummer, 0) BETWEEN @KDVON AND @KDBIS
	AND COALESCE(vert1.Nummer, 0) BETWEEN @VERTVON AND @VERTBIS
	AND COALESCE(branche.Nummer, 0) BETWEEN @BRANCHEVON AND @BRANCHEBIS
	AND COALESCE(kgrp.Nummer, 0) BETWEEN @KGRPVON AND @KGRPBIS
	AND COALESCE(verkgeb.Nummer, 0) BETWEEN @VERKGEBVON AND @VERKGEBBIS
