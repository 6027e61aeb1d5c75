-- Artikelverkaufspreisliste: die nicht geloeschten Artikel in den Bereichen von Artikelnummer,
-- Artikelcode, Bezeichnung, Matchcode und Warengruppe mit Verkaufspreis, Verrechnungsmenge und
-- Verpackungsmenge (Einheiten als Wert der Konstante MENGENEINH) und Biersteuer.
-- Preislisten und Konditionen liest der Bericht je Artikel nach.
-- VerkaufspreislisteSQLCommand haengt ORDER BY an (a = Artikel, wgrp = Warengruppe).
-- Nur ASCII (die Datei wird mit Encoding.Default gelesen): Geloescht als U&"gel\00f6scht".
SELECT wgrp.Nummer AS Warengruppenummer, wgrp.Bezeichnung AS Warengruppebezeichnung,
	a.Artikelnummer, a.Bezeichnung AS Artikelbezeichnung, a.MatchCode AS Matchcode,
	COALESCE(a.Verkaufspreis, 0) AS Verkaufspreis, COALESCE(a.Verrechnungsmenge, 0) AS Menge, vrme.Wert AS VRMengeeinheit,
	COALESCE(a.Verpackungsmenge, 0) AS VPMenge, vpme.Wert AS VPMengeeinheit, COALESCE(a.Biersteuer, 0) AS Biersteuer,
	a.ID AS ArtikelID, a.Artikelcode
FROM $ARTIKEL$ a
LEFT JOIN $KONSTANTEN$ wgrp ON wgrp.ID = a.Warengruppe AND wgrp.Kennung = 'WARENGRP'
LEFT JOIN $KONSTANTEN$ vrme ON vrme.ID = a.VerrechnungsmengeEinheit AND vrme.Kennung = 'MENGENEINH'
LEFT JOIN $KONSTANTEN$ vpme ON vpme.ID = a.VerpackungsmengeEinheit AND vpme.Kennung = 'MENGENEINH'
WHERE a.U&"gel\00f6scht" = 0
	AND a.Artikelnummer >= @ARTIKELVON AND a.Artikelnummer <= @ARTIKELBIS
	AND a.Artikelcode >= @ARTIKELCODEVON AND a.Artikelcode <= @ARTIKELCODEBIS
	AND a.Bezeichnung >= @ARTIKELBEZEICHNUNGVON AND a.Bezeichnung <= @ARTIKELBEZEICHNUNGBIS
	AND COALESCE(a.MatchCode, '') >= @MATCHCODEVON AND COALESCE(a.MatchCode, '') <= @MATCHCODEBIS
	AND COALESCE(wgrp.Nummer, 0) >= @WARENGRUPPEVON AND COALESCE(wgrp.Nummer, 0) <= @WARENGRUPPEBIS
