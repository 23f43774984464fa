-- SQL Server stand-in: the T-SQL functions, operator and catalogue views the program's SQL needs,
-- written in PostgreSQL. Loaded into the ERP database and into "master" by stubs/sqlserver/start.
-- The rest of the dialect is rewritten per command by the Microsoft.Data.SqlClient stand-in.

CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';
CREATE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($2, $1)';
CREATE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE FUNCTION stuff(text, integer, integer, text) RETURNS text
    LANGUAGE sql IMMUTABLE AS 'SELECT overlay($1 placing $4 from $2 for $3)';
CREATE FUNCTION scope_identity() RETURNS numeric LANGUAGE sql VOLATILE AS 'SELECT lastval()::numeric';
CREATE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

-- DATEADD/DATEDIFF/DATEPART: the stand-in turns the date part into a string ('day', 'minute' …).
CREATE FUNCTION dateadd(p text, n float8, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
    SELECT d + trunc(n) * CASE p WHEN 'year' THEN interval '1 year' WHEN 'quarter' THEN interval '3 months'
        WHEN 'month' THEN interval '1 month' WHEN 'week' THEN interval '7 days' WHEN 'hour' THEN interval '1 hour'
        WHEN 'minute' THEN interval '1 minute' WHEN 'second' THEN interval '1 second'
        WHEN 'millisecond' THEN interval '1 millisecond' ELSE interval '1 day' END $$;
-- T-SQL counts the boundaries crossed (DATEDIFF(MINUTE, '10:00:59', '10:01:00') = 1).
CREATE FUNCTION datediff(p text, a timestamp, b timestamp) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE p
        WHEN 'year' THEN extract(year FROM b) - extract(year FROM a)
        WHEN 'month' THEN (extract(year FROM b) - extract(year FROM a)) * 12 + extract(month FROM b) - extract(month FROM a)
        WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', b) - date_trunc('hour', a)) / 3600
        WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', b) - date_trunc('minute', a)) / 60
        WHEN 'second' THEN extract(epoch FROM date_trunc('second', b) - date_trunc('second', a))
        ELSE b::date - a::date END::bigint $$;
-- With SET DATEFIRST 7 (the default): Sunday = 1 … Saturday = 7.
CREATE FUNCTION datepart(p text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE p WHEN 'weekday' THEN date_part('dow', d) + 1 WHEN 'dayofyear' THEN date_part('doy', d)
        WHEN 'second' THEN floor(date_part('second', d))
        WHEN 'millisecond' THEN floor(date_part('milliseconds', d))::int % 1000
        ELSE date_part(p, d) END::int $$;

-- Catalogue: databases (SunucuService reads them through master), procedures the stand-in keeps.
CREATE SCHEMA sys;
CREATE VIEW sys.databases AS
    SELECT datname::varchar(128) AS name,
           CASE WHEN datistemplate OR datname IN ('postgres', 'master') THEN 1 ELSE 4 + oid::int END AS database_id,
           CASE WHEN datallowconn THEN 0 ELSE 6 END AS state
    FROM pg_database;
CREATE FUNCTION has_dbaccess(text) RETURNS integer LANGUAGE sql STABLE
    AS 'SELECT CASE WHEN has_database_privilege($1, ''CONNECT'') THEN 1 ELSE 0 END';

-- One row per procedure created through the stand-in: its T-SQL text as sent, creation and change dates,
-- and its parameters ("v_ad<TAB>tip" lines) for EXEC.
CREATE TABLE sys.yordamlar (
    object_id  integer GENERATED ALWAYS AS IDENTITY PRIMARY KEY,
    anahtar    text NOT NULL UNIQUE,
    ad         text NOT NULL,
    tanim      text NOT NULL,
    imza       text NOT NULL,
    olusturma  timestamp NOT NULL DEFAULT localtimestamp,
    degisiklik timestamp NOT NULL DEFAULT localtimestamp
);
CREATE VIEW sys.schemas AS SELECT 1 AS schema_id, 'dbo'::varchar(128) AS name;
CREATE VIEW sys.procedures AS
    SELECT object_id, ad::varchar(128) AS name, 1 AS schema_id, 'P'::varchar(2) AS type,
           'SQL_STORED_PROCEDURE'::varchar(60) AS type_desc, olusturma AS create_date, degisiklik AS modify_date
    FROM sys.yordamlar;
CREATE VIEW sys.objects AS SELECT * FROM sys.procedures;
CREATE VIEW sys.sql_modules AS SELECT object_id, tanim AS definition FROM sys.yordamlar;
CREATE FUNCTION object_id(text, text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT object_id FROM sys.yordamlar
    WHERE anahtar = lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', ''))
      AND ($2 IS NULL OR upper(trim($2)) = 'P') $$;
CREATE FUNCTION object_definition(integer) RETURNS text LANGUAGE sql STABLE
    AS 'SELECT tanim FROM sys.yordamlar WHERE object_id = $1';
CREATE FUNCTION schema_name(integer DEFAULT 1) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$SELECT 'dbo'::varchar$$;
