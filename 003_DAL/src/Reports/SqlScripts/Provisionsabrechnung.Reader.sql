-- Provisionsabrechnung: je Position der Rechnungen (auch im Archiv) des Vertreters (Vertreter1 der Kopfzeile)
-- mit Rechnungsdatum im Zeitraum die Provisionsbasis (Netto der Position nach Konditionen- und Sonderrabatt)
-- und der Provisionssatz der Vertreterprovisionen: die am Rechnungsdatum gueltige Zeile des Vertreters, die
-- Kunde, Preisliste, Warengruppe und Artikel am genauesten trifft (NULL, Preisliste "keine" = alle), darin die erste Staffel,
-- deren Bis-Menge die Liefermenge erreicht (Bis-Menge 0 = ohne Grenze); ohne Zeile 0 %.
-- Nur ASCII (die Datei wird mit Encoding.Default gelesen).
SELECT k.Rechnungsnummer, k.Rechnungsdatum, COALESCE(kd.Nummer, 0) AS Kundennummer,
	COALESCE(kd.Zuname, '') AS Zuname, COALESCE(kd.Vorname, '') AS Vorname,
	round((p.Preis * p.Liefermenge / CASE WHEN p.Verrechnungsmenge = 0 THEN 1 ELSE p.Verrechnungsmenge END
		* (1 - p.Konditionenrabatt / 100) * (1 - p.Sonderrabatt / 100))::numeric, 2)::double precision AS Provisionsbasis,
	COALESCE((SELECT CASE
			WHEN vp.Bis_Menge_1 = 0 OR p.Liefermenge <= vp.Bis_Menge_1 THEN vp.Provision_1
			WHEN vp.Bis_Menge_2 = 0 OR p.Liefermenge <= vp.Bis_Menge_2 THEN vp.Provision_2
			WHEN vp.Bis_Menge_3 = 0 OR p.Liefermenge <= vp.Bis_Menge_3 THEN vp.Provision_3
			WHEN vp.Bis_Menge_4 = 0 OR p.Liefermenge <= vp.Bis_Menge_4 THEN vp.Provision_4
			ELSE vp.Provision_5 END
		FROM $VERTRETERPROVISIONEN$ vp
		WHERE vp.Vertreter = k.Vertreter1
			AND k.Rechnungsdatum >= vp.U&"g\00fcltigvon" AND k.Rechnungsdatum < vp.U&"g\00fcltigbis" + interval '1 day'
			AND (vp.Kunde IS NULL OR vp.Kunde = k.KundenID)
			AND (vp.Preisliste IS NULL OR vp.Preisliste = k.Preisliste OR vp.Preisliste IN (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'PREISLISTE' AND Nummer = 0))
			AND (vp.Warengruppe IS NULL OR vp.Warengruppe = p.Warengruppe)
			AND (vp.Artikel IS NULL OR vp.Artikel = p.ArtikelID)
		ORDER BY (vp.Artikel IS NOT NULL) DESC, (vp.Warengruppe IS NOT NULL) DESC, (vp.Kunde IS NOT NULL) DESC, (vp.Preisliste IS NOT NULL) DESC
		LIMIT 1), 0) AS Provision,
	COALESCE(w.Bezeichnung, '') AS U&"w\00e4hrung"
FROM (SELECT ID, KundenID, Vertreter1, Preisliste, U&"w\00e4hrung", Rechnungsnummer, Rechnungsdatum, Kopfzeilenart FROM $KOPFZEILEN$
	UNION ALL SELECT ID, KundenID, Vertreter1, Preisliste, U&"w\00e4hrung", Rechnungsnummer, Rechnungsdatum, Kopfzeilenart FROM $KOPFZEILENARCHIV$) k
JOIN (SELECT * FROM $POSITIONEN$ UNION ALL SELECT * FROM $POSITIONENARCHIV$) p ON p.KopfzeileID = k.ID AND p.ArtikelID IS NOT NULL
LEFT JOIN $ADRESSEN$ kd ON kd.ID = k.KundenID
LEFT JOIN $KONSTANTEN$ w ON w.ID = k.U&"w\00e4hrung"
WHERE k.Kopfzeilenart = 3 AND k.Rechnungsnummer > 0 AND k.Vertreter1 = @VertreterID
	AND k.Rechnungsdatum >= @DatumVon AND k.Rechnungsdatum < @DatumBis + interval '1 day'
ORDER BY k.Rechnungsnummer, p.Positionsnummer
