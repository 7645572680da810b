-- The e-mail database, made beside email.exe with: sqlite3 email.mdb < email.sql
-- (an SQLite file, as the OleDb stand-in keeps each .mdb)
CREATE TABLE email (serial INTEGER PRIMARY KEY, account INT, bbc TEXT, subject TEXT, body TEXT, attach TEXT, emailStatus TEXT);
CREATE TABLE accounts (serial INTEGER PRIMARY KEY, fromDisplayName TEXT, fromAddress TEXT, userName TEXT, userPwd TEXT, smtpAddress TEXT);
