-- SQL Server stand-in database (run on SQLite by stubs/mssql_stub.py): the tables shown in the MSSQL trees.
CREATE TABLE GLOG (
    LOG_DATE  TEXT NOT NULL,
    LOG_TIME  TEXT NOT NULL,
    LOG_LEVEL TEXT,
    MESSAGE   TEXT,
    USER_IP   TEXT
);
