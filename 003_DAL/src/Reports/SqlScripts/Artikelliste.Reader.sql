-- Artikelliste: die nicht geloeschten Artikel in den Bereichen von Artikelnummer, Artikelcode,
-- Bezeichnung, Matchcode und Warengruppe (Nummer der Konstante WARENGRP, ohne Warengruppe 0).
-- ArtikellisteSQLCommand haengt ORDER BY an (a = Artikel, wgrp = Warengruppe).
-- Nur ASCII (die Datei wird mit Encoding.Default gelesen): Geloescht als U&"gel\00f6scht".
SELECT wgrp.Nummer AS Warengruppenummer, wgrp.Bezeichnung AS Warengruppebezeichnung,
	a.Artikelnummer, a.Bezeichnung AS Artikelbezeichnung, a.MatchCode AS Matchcode,
	a.ID AS ArtikelID, a.Artikelcode
FROM $ARTIKEL$ a
LEFT JOIN $KONSTANTEN$ wgrp ON wgrp.ID = a.Warengruppe AND wgrp.Kennung = 'WARENGRP'
WHERE a.U&"gel\00f6scht" = 0
	AND a.Artikelnummer >= @ARTIKELVON AND a.Artikelnummer <= @ARTIKELBIS
	AND a.Artikelcode >= @ARTIKELCODEVON AND a.Artikelcode <= @ARTIKELCODEBIS
	AND a.Bezeichnung >= @ARTIKELBEZEICHNUNGVON AND a.Bezeichnung <= @ARTIKELBEZEICHNUNGBIS
	AND COALESCE(a.MatchCode, '') >= @MATCHCODEVON AND COALESCE(a.MatchCode, '') <= @MATCHCODEBIS
	AND COALESCE(wgrp.Nummer, 0) >= @WARENGRUPPEVON AND COALESCE(wgrp.Nummer, 0) <= @WARENGRUPPEBIS
