-- Lagerbestandsliste nach Warengruppen: je Artikel die Summe seiner Lagerbewegungen auf den Lagern und
-- Lagerplaetzen der Bereiche, mit Einkaufspreis, Mengen- und Verpackungseinheit. Artikel ohne Warengruppe
-- stehen in der Warengruppe 0. LagerabbuchungBeiLSDruck wird hier nicht gebraucht: Bestand sind die
-- gebuchten Lagerbewegungen.
SELECT a.Artikelnummer, a.Bezeichnung AS Artikelbezeichnung, COALESCE(wg.Nummer, 0) AS Nummer,
	COALESCE(wg.Bezeichnung, '') AS WGBezeichnung, SUM(lb.Menge) AS Menge, COALESCE(me.Wert, '') AS MEH,
	COALESCE(a.Einkaufspreis, 0) AS Preis, COALESCE(a.Verpackungsmenge, 0) AS Verpackungsmenge, COALESCE(vp.Wert, '') AS VPMEH
FROM $LAGERBEWEGUNGEN$ lb
JOIN $ARTIKEL$ a ON a.ID = lb.ArtikelID
LEFT JOIN $KONSTANTEN$ l ON l.ID = lb.Lager
LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
LEFT JOIN $KONSTANTEN$ me ON me.ID = a.VerrechnungsmengeEinheit
LEFT JOIN $KONSTANTEN$ vp ON vp.ID = a.VerpackungsmengeEinheit
WHERE COALESCE(l.Nummer, 0) BETWEEN @LagerVon AND @LagerBis
	AND lb.Lagerplatz BETWEEN @LagerplatzVon AND @LagerplatzBis
	AND COALESCE(wg.Nummer, 0) BETWEEN @WarengruppeVon AND @WarengruppeBis
	AND a.Artikelnummer BETWEEN @ArtikelVon AND @ArtikelBis
GROUP BY a.Artikelnummer, a.Bezeichnung, wg.Nummer, wg.Bezeichnung, me.Wert, a.Einkaufspreis, a.Verpackungsmenge, vp.Wert
ORDER BY COALESCE(wg.Nummer, 0), a.Artikelnummer
