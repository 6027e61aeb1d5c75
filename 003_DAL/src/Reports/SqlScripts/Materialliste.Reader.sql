-- Materialliste: die Materialscheine (Kopfzeilenart 8) in den Bereichen von Nummer (Verwaltungsnummer) und
-- Kundennummer; Spalte 7 ist das kleinste LKZ ihrer Positionen (ueber 20 = alle schon gedruckt).
-- Nur ASCII (die Datei wird mit Encoding.Default gelesen).
SELECT k.ID, k.Verwaltungsnummer, COALESCE(k.Vorname, ''), COALESCE(k.Zuname, ''), COALESCE(k.Ort, ''), k.Auftragswert,
	COALESCE((SELECT MIN(p.LKZ) FROM $POSITIONEN$ p WHERE p.KopfzeileID = k.ID), 0), k.Bezeichnung
FROM $KOPFZEILEN$ k
LEFT JOIN $ADRESSEN$ kd ON kd.ID = k.KundenID
WHERE k.Kopfzeilenart = 8
	AND k.Verwaltungsnummer >= @VerwaltungsnummerVon AND k.Verwaltungsnummer <= @VerwaltungsnummerBis
	AND COALESCE(kd.Nummer, 0) >= @KontaktnummerVon AND COALESCE(kd.Nummer, 0) <= @KontaktnummerBis
ORDER BY k.Verwaltungsnummer
