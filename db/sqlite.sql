-- SQLite database: the local tables shown in the SQLITE trees.
CREATE TABLE GLOG (
    LOG_DATE  TEXT NOT NULL,
    LOG_TIME  TEXT NOT NULL,
    LOG_LEVEL TEXT,
    MESSAGE   TEXT,
    USER_IP   TEXT
);
