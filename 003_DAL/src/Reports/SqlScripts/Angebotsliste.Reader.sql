-- Angebotsliste: die Angebote (Kopfzeilenart 2) in den Bereichen von Angebotsnummer (Verwaltungsnummer),
-- Kundennummer und Angebotsdatum, je Position eine Zeile (ohne Positionen eine mit NULL); die ersten 13 Spalten
-- sind das Angebot, die weiteren die Position (AuftraglisteEinzelpositionZeile).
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
		'offen' AS Status
	FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 2) k
LEFT JOIN $ADRESSEN$ kd ON kd.ID = k.KundenID
LEFT JOIN $KONSTANTEN$ art ON art.ID = k.Auftragsart
LEFT JOIN $KONSTANTEN$ w ON w.ID = k.Waehrung
LEFT JOIN $POSITIONEN$ p ON p.KopfzeileID = k.ID
LEFT JOIN $KONSTANTEN$ me ON me.ID = p.Mengeneinheit
WHERE k.Verwaltungsnummer >= @VerwaltungsnummerVon AND k.Verwaltungsnummer <= @VerwaltungsnummerBis
	AND COALESCE(kd.Nummer, 0) >= @KontaktnummerVon AND COALESCE(kd.Nummer, 0) <= @KontaktnummerBis
	AND k.Angebotsdatum >= @AngebotsdatumVon AND k.Angebotsdatum < @AngebotsdatumBis + interval '1 day'
ORDER BY k.Angebotsdatum, k.Verwaltungsnummer, p.Positionsnummer
