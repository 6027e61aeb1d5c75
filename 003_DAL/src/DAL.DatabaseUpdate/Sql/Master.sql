-- Firmenübergreifende Tabellen (Version, Benutzer, Firmen) und die Hilfen, die das T-SQL des Programms braucht
CREATE EXTENSION IF NOT EXISTS citext;

CREATE OR REPLACE FUNCTION newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';

CREATE OR REPLACE VIEW sysobjects AS
	SELECT c.relname::citext AS name, c.oid AS id FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
	WHERE n.nspname = current_schema() AND c.relkind IN ('r', 'v');

CREATE OR REPLACE VIEW syscolumns AS
	SELECT a.attname::citext AS name, a.attrelid AS id FROM pg_attribute a JOIN sysobjects o ON o.id = a.attrelid
	WHERE a.attnum > 0 AND NOT a.attisdropped;

-- sp_rename('Tabelle.Spalte', 'Neu') benennt eine Spalte um, sp_rename('Tabelle', 'Neu') eine Tabelle
CREATE OR REPLACE FUNCTION sp_rename(objname text, newname text) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
	IF position('.' IN objname) > 0 THEN
		EXECUTE format('ALTER TABLE %s RENAME COLUMN %s TO %s', split_part(objname, '.', 1), split_part(objname, '.', 2), newname);
	ELSE
		EXECUTE format('ALTER TABLE %s RENAME TO %s', objname, newname);
	END IF;
END $$;

-- bit wie in T-SQL: boolean-Spalten nehmen 0/1 an und lassen sich mit 0/1 vergleichen
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
DO $$ BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '=' AND oprleft = 'boolean'::regtype AND oprright = 'integer'::regtype) THEN
		CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int);
		CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_ne_int);
	END IF;
END $$;

CREATE TABLE IF NOT EXISTS Version (
	Major integer NOT NULL,
	Minor integer NOT NULL,
	Build integer NOT NULL,
	Datum timestamp NOT NULL
);

CREATE TABLE IF NOT EXISTS Benutzer (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Benutzername varchar(50) NOT NULL UNIQUE,
	Passwort varchar(50) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS Firmen (
	ID uuid PRIMARY KEY DEFAULT newid(),
	Bezeichnung varchar(100) NOT NULL,
	TabellenPräfix varchar(20) NOT NULL,
	Adresstabelle varchar(50) NOT NULL,
	Artikeltabelle varchar(50) NOT NULL,
	Konstantentabelle varchar(50) NOT NULL,
	Textbausteintabelle varchar(50) NOT NULL
);

INSERT INTO Benutzer (Benutzername) SELECT 'Administrator' WHERE NOT EXISTS (SELECT 1 FROM Benutzer WHERE Benutzername = 'Administrator');
INSERT INTO Benutzer (Benutzername) SELECT 'Benutzer' WHERE NOT EXISTS (SELECT 1 FROM Benutzer WHERE Benutzername <> 'Administrator');
INSERT INTO Firmen (Bezeichnung, TabellenPräfix, Adresstabelle, Artikeltabelle, Konstantentabelle, Textbausteintabelle)
	SELECT 'Firma 1', 'F1_', 'F1_Adressen', 'F1_Artikel', 'F1_Konstanten', 'F1_Textbausteine' WHERE NOT EXISTS (SELECT 1 FROM Firmen);
