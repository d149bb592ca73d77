-- InsideBank sample data: two ERP contracts on this machine's ERP database (DSN ERPDB),
-- 1001 connected locally, 1002 through the remote database stand-in. PWD is Blowfish-encrypted
-- with the key in src/AlriLor.cfg.
INSERT INTO GERP_DSN_INFO (CONTRACT_ID, CONNECT_TYPE, DB_TYPE, DSN, UID, PWD, REMOTE_YN, REMOTE_URI) VALUES
    ('1001', 'ODBC', 'MYSQL', 'ERPDB', 'erp', 'zlvLmhg2qXQ=', 'N', ''),
    ('1002', 'ODBC', 'MYSQL', 'ERPDB', 'erp', 'zlvLmhg2qXQ=', 'Y', 'tcp://localhost:58100/RemoteDatabase');

INSERT INTO GERP_SERVICE VALUES
    ('01S00001', '[은행] 전계좌거래내역 - 자유입출예금', 1),
    ('02S00001', '[카드] 승인내역', 2);

INSERT INTO GERP_MAP_TABLE VALUES
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'ERP_ACCT_TR', '', '', 'INSERT'),
    ('1001', '02S00001', 'BP_CARD_APPR01', 'ERP_CARD_APPR', '', '', 'INSERT'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'ERP_ACCT_TR', '', '', 'INSERT');

INSERT INTO GERP_TABLE_DTL VALUES
    ('BP_ACCTALL_TR_DD01', 'TR_DATE', 'Y', 8),
    ('BP_ACCTALL_TR_DD01', 'ACCT_NB', 'Y', 20),
    ('BP_ACCTALL_TR_DD01', 'TR_SEQ', 'N', 10),
    ('BP_ACCTALL_TR_DD01', 'TR_AMT', 'N', 15),
    ('BP_ACCTALL_TR_DD01', 'REMARK', 'N', 100),
    ('BP_CARD_APPR01', 'APPR_DATE', 'Y', 8),
    ('BP_CARD_APPR01', 'CARD_NB', 'Y', 20),
    ('BP_CARD_APPR01', 'APPR_AMT', 'N', 15);

-- @PKDEF in COL_COND_VALUE overrides the key columns of GERP_TABLE_DTL
INSERT INTO GERP_MAP_TABLE_DTL VALUES
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_DATE', 'ERP_TR_DATE', '', '', '@PKDEF[ACCT_NB, TR_SEQ]', 'N'),
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'ACCT_NB', 'ERP_ACCT_NB', '', '', '', 'N'),
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_SEQ', 'ERP_TR_SEQ', '', '', '', 'N'),
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_AMT', 'ERP_TR_AMT', '', '', '', 'N'),
    ('1001', '01S00001', 'BP_ACCTALL_TR_DD01', 'REMARK', 'ERP_REMARK', '', '', '', 'N'),
    ('1001', '02S00001', 'BP_CARD_APPR01', 'APPR_DATE', 'ERP_APPR_DATE', '', '', '', 'N'),
    ('1001', '02S00001', 'BP_CARD_APPR01', 'CARD_NB', 'ERP_CARD_NB', '', '', '', 'N'),
    ('1001', '02S00001', 'BP_CARD_APPR01', 'APPR_AMT', 'ERP_APPR_AMT', '', '', '', 'N'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_DATE', 'ERP_TR_DATE', '', '', '', 'N'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'ACCT_NB', 'ERP_ACCT_NB', '', '', '', 'N'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_SEQ', 'ERP_TR_SEQ', '', '', '', 'N'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'TR_AMT', 'ERP_TR_AMT', '', '', '', 'N'),
    ('1002', '01S00001', 'BP_ACCTALL_TR_DD01', 'REMARK', 'ERP_REMARK', '', '', '', 'N');
