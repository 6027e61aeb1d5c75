-- Positionen eines Materialscheins (@AuftragID) mit einem LKZ unter @LKZ (20 = nur die noch nicht gedruckten),
-- je mit Warengruppe, Verkaufspreis je Einheit, Einstandspreis, Nettopreis (Artikelzusatzdaten) und dem
-- Rabatt aus Konditionen- und Sonderrabatt. Nur ASCII (die Datei wird mit Encoding.Default gelesen).
SELECT COALESCE(p.Datum, k.Auftragsdatum), p.Artikelnummer,
	CASE WHEN p.Zusatztext = '' THEN p.Bezeichnung ELSE p.Bezeichnung || chr(10) || p.Zusatztext END,
	p.Bestellmenge, COALESCE(wg.Nummer, 0), COALESCE(wg.Bezeichnung, ''),
	p.Preis / CASE WHEN p.Verrechnungsmenge = 0 THEN 1 ELSE p.Verrechnungsmenge END, p.Einstandspreis,
	COALESCE((SELECT MAX(azd.Nettopreis) FROM $ARTIKELZUSATZDATEN$ azd WHERE azd.ArtikelID = p.ArtikelID), 0),
	100 - (100 - p.Konditionenrabatt) * (100 - p.Sonderrabatt) / 100
FROM $POSITIONEN$ p
JOIN $KOPFZEILEN$ k ON k.ID = p.KopfzeileID
LEFT JOIN $KONSTANTEN$ wg ON wg.ID = p.Warengruppe
WHERE p.KopfzeileID = @AuftragID AND p.LKZ < @LKZ
ORDER BY p.Positionsnummer
