-- Auftragsliste ohne Archiv: die Auftraege (Kopfzeilenart 3) der Kopfzeilen (ohne Archiv) in den Bereichen
-- von Auftragsnummer (Verwaltungsnummer), Kundennummer, PLZ, Auftrags- und Lieferdatum (ohne Lieferdatum
-- gilt das Auftragsdatum), je Position eine Zeile (ohne Positionen eine mit NULL); die ersten 13 Spalten
-- sind der Auftrag, die weiteren die Position (AuftraglisteEinzelpositionZeile).
-- AuftragslisteOhneArchivSQLCommand setzt $SORTIERDATUM$ (Auftragsdatum/Lieferdatum) und $SORTIERSPALTE2$ (PLZ/Verwaltungsnummer).
-- Nur ASCII (die Datei wird mit Encoding.Default gelesen).
SELECT k.Verwaltungsnummer, k.Angebotsdatum, k.Lieferdatum, k.Auftragsdatum, k.Status,
	COALESCE(kd.Nummer, 0), COALESCE(k.Vorname, ''), COALESCE(k.Zuname, ''), COALESCE(k.PLZ, ''), COALESCE(k.Ort, ''),
	COALESCE(art.Nummer, 0), k.Auftragswert, COALESCE(w.Bezeichnung, ''),
	p.Bestellmenge, p.Nachkommastellen, COALESCE(me.Bezeichnung, ''), p.Bezeichnung, p.Preis, p.Verrechnungsmenge,
	p.Konditionenrabatt, p.Sonderrabatt, p.Zusatztext, p.Artikelnummer,
	CASE WHEN p.ID IS NULL THEN NULL ELSE COALESCE(p.ArtikelID, '00000000-0000-0000-0000-000000000000') END,
	p.Positionsnummer, p.Biersteuer,
	CASE WHEN p.ID IS NULL THEN NULL ELSE COALESCE(p.ArtikelID, '00000000-0000-0000-0000-000000000000') END,
	p.Einstandspreis
FROM (SELECT ID, Verwaltungsnummer, KundenID, Vorname, Zuname, PLZ, Ort, Auftragsart, Auftragswert, U&"w\00e4hrung" AS Waehrung,
		COALESCE(Angebotsdatum, Auftragsdatum) AS Angebotsdatum, Auftragsdatum, COALESCE(Lieferdatum, Auftragsdatum) AS Lieferdatum,
		CASE WHEN Rechnungsnummer > 0 THEN 'Rechnung' WHEN Lieferscheinnummer > 0 THEN 'Lieferschein'
			WHEN U&"auftragsbest\00e4tigungsnummer" > 0 THEN U&'Best\00e4tigung' ELSE 'offen' END AS Status
	FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 3) k
LEFT JOIN $ADRESSEN$ kd ON kd.ID = k.KundenID
LEFT JOIN $KONSTANTEN$ art ON art.ID = k.Auftragsart
LEFT JOIN $KONSTANTEN$ w ON w.ID = k.Waehrung
LEFT JOIN $POSITIONEN$ p ON p.KopfzeileID = k.ID
LEFT JOIN $KONSTANTEN$ me ON me.ID = p.Mengeneinheit
WHERE k.Verwaltungsnummer >= @VerwaltungsnummerVon AND k.Verwaltungsnummer <= @VerwaltungsnummerBis
	AND COALESCE(kd.Nummer, 0) >= @KontaktnummerVon AND COALESCE(kd.Nummer, 0) <= @KontaktnummerBis
	AND COALESCE(k.PLZ, '') >= @PLZVon AND COALESCE(k.PLZ, '') <= @PLZBis
	AND k.Auftragsdatum >= @AuftragsdatumVon AND k.Auftragsdatum < @AuftragsdatumBis + interval '1 day'
	AND k.Lieferdatum >= @LieferdatumVon AND k.Lieferdatum < @LieferdatumBis + interval '1 day'
ORDER BY k.$SORTIERDATUM$, k.$SORTIERSPALTE2$, k.Verwaltungsnummer, p.Positionsnummer
