-- InsideBank database, PostgreSQL only: SQL Server's ISNULL, which the services' SQL uses (전계좌거래내역조회).
CREATE FUNCTION ISNULL(anycompatible, anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
