-- Stand-in for SQL Server: gives PostgreSQL the T-SQL that fBuscar's queries use, so they run
-- unchanged: isnull(a, b) and + between texts.
create function isnull(text, text) returns text language sql immutable as 'select coalesce($1, $2)';
create operator + (leftarg = text, rightarg = text, function = textcat);
