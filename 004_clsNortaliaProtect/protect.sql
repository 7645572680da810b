-- The protection library's local database, made with: sqlite3 protect.mdb < protect.sql
-- (an SQLite file, as the OleDb stand-in keeps each .mdb)
CREATE TABLE t1 (serial INTEGER PRIMARY KEY, fld1 TEXT, fld2 TEXT, fld3 TEXT, fld4 TEXT, fld5 TEXT, fld6 TEXT, regDate DATETIME);
CREATE TABLE t2 (fld1 TEXT, fld2 TEXT, fld3 TEXT, fld4 TEXT, fld5 TEXT, fld6 TEXT);
CREATE TABLE t3 (fld1 TEXT);
