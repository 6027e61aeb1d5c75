-- Inventurliste: die Zeilen der Inventur des Stichtags in den Bereichen, deren Differenzwert (gezaehlte
-- minus abgespeicherte Menge, mal Inventurpreis) dem Betrag nach mindestens Differenzwert ist.
-- Ungezaehlt gilt der abgespeicherte Bestand als gezaehlt. Die Sortierung setzt InventurlisteSQLCommand ein.
SELECT i.ID, a.Artikelnummer, a.Bezeichnung, COALESCE(a.MatchCode, '') AS Matchcode, COALESCE(wg.Nummer, 0) AS Warengruppe,
	i.Lagerplatz, i.ProduktionsID, i.Bemerkung, i.Bestand, COALESCE(i.Inventurbestand, i.Bestand) AS Inventurbestand,
	i.InventurPreis, i.Abwertung
FROM $INVENTUR$ i
JOIN $ARTIKEL$ a ON a.ID = i.ArtikelID
LEFT JOIN $KONSTANTEN$ l ON l.ID = i.Lager
LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
WHERE i.Stichtag = @InventurStichtag
	AND COALESCE(l.Nummer, 0) BETWEEN @LagerVon AND @LagerBis
	AND COALESCE(wg.Nummer, 0) BETWEEN @WarengruppeVon AND @WarengruppeBis
	AND i.Lagerplatz BETWEEN @LagerplatzVon AND @LagerplatzBis
	AND a.Artikelnummer BETWEEN @ArtikelnummerVon AND @ArtikelnummerBis
	AND ABS((COALESCE(i.Inventurbestand, i.Bestand) - i.Bestand) * i.InventurPreis) >= @Differenzwert
ORDER BY $SORTKRITERIUM$
