-- InsideBank database (PostgreSQL): the tables AlriLor reads and writes.
CREATE TABLE GLOG (
    LOG_SEQ   SERIAL PRIMARY KEY,
    LOG_DATE  VARCHAR(8)   NOT NULL,
    LOG_TIME  VARCHAR(6)   NOT NULL,
    LOG_LEVEL VARCHAR(10),
    MESSAGE   VARCHAR(4000),
    USER_IP   VARCHAR(40)
);
