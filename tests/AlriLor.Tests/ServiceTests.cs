/*
 * Integration tests that call named database services through DatabaseService.Execute on a
 * PostgreSQL database, plus one SQLite database. They use the helpers Pg, Exec, Params, Service,
 * Column and Query, which come in through the static import of Db. Most tests clear and reseed
 * their tables with Seed or Exec, call a service by name with key/value parameters, and compare
 * one column of the first result table. Execute returns negative codes when it refuses a call and
 * a non-negative result otherwise, which some tests check directly. The class is in the "UI" xUnit
 * collection, so it does not run in parallel with other classes in that collection.
 */
using System;
using System.Data;
using System.Linq;
using AlriLor.RENSANEX.Crypto;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using Xunit;
using static AlriLor.Tests.Db;

namespace AlriLor.Tests
{
    /// <summary>The InsideBank database services (DatabaseService.Execute) on the shipped schema.</summary>
    [Collection("UI")]
    public class ServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own DatabaseManager.
        /// Rows in the database outlive the test, which is why most tests reseed.
        /// </summary>
        private readonly DatabaseManager _pg = Pg();

        /// <summary>
        /// Deletes every table the bank tests read, then reinserts a fixed set: bank types, three
        /// banks with sort orders, four online-info rows, two accounts linked to ON1 and ON2, and
        /// their transactions. ON1 carries an encrypted certificate password, and OFF belongs to
        /// another contract and is marked unused. The deletes run first in the same call, so every
        /// run starts from the same rows.
        /// </summary>
        private void Seed(DatabaseManager dbm)
        {
            Exec(dbm,
                "DELETE FROM GBANK", "DELETE FROM GBANK_TYPE", "DELETE FROM GBANKING_TYPE", "DELETE FROM GONLINE_INFO", "DELETE FROM GONLINE_CERT",
                "DELETE FROM GACCT", "DELETE FROM GACCT_TYPE", "DELETE FROM GACCT_ONLINE_INFO", "DELETE FROM GACCT_TR_DD", "DELETE FROM GACCT_TR_CMA", "DELETE FROM GACCT_TR_FCD",
                "INSERT INTO GBANK_TYPE VALUES ('01', '은행'), ('02', '카드')",
                "INSERT INTO GBANK VALUES ('01', '004', '국민은행', 2), ('01', '088', '신한은행', 1), ('02', '301', '비씨카드', 1)",
                "INSERT INTO GBANKING_TYPE VALUES ('01', '004', 'B1', '기업뱅킹')",
                "INSERT INTO GONLINE_INFO (ONLINE_INFO_ID, ONLINE_INFO_NM, CO_REG_NB, CONTRACT_ID, BANK_TYPE_ID, BANK_ID, BANKING_TYPE_ID, MASTER_GBN, CERT_PWD, SORT_ORDER, USE_YN) VALUES " +
                "('ON1', '국민 조회', '1234567890', '1001', '01', '004', 'B1', 'Y', '" + Encrypted("cert1234") + "', 1, 'Y'), " +
                "('ON2', '신한 조회', '1234567890', '1001', '01', '088', 'B1', 'Y', NULL, 2, 'Y'), " +
                "('ON3', '카드 조회', '1234567890', '1002', '02', '301', NULL, 'Y', NULL, 3, 'Y'), " +
                "('OFF', '해지', '999', '1003', '01', '004', NULL, 'N', NULL, 4, 'N')",
                "INSERT INTO GONLINE_CERT VALUES ('ON1', 'MAC1', '/NPKI/old')",
                "INSERT INTO GACCT_TYPE VALUES ('01', '보통예금'), ('05', '외화예금')",
                "INSERT INTO GACCT (ACCT_SEQ, ACCT_TYPE_ID, ACCT_NB, ACCT_TONGHWA, ACCT_NICK, BALANCE, AMT_JI_AVAIL, USE_YN) VALUES " +
                "(1, '01', '110-222-333', 'KRW', '급여', 500000, 450000, 'Y'), (2, '05', '294-11-222', 'USD', '외화', 100, 100, 'Y')",
                "INSERT INTO GACCT_ONLINE_INFO VALUES (1, 'ON1', 'Y'), (2, 'ON2', 'Y')",
                "INSERT INTO GACCT_TR_DD (ACCT_SEQ, TR_DATE, TR_DATE_SEQ, TR_TIME, TR_IPJI_GBN, TR_AMT, TR_AF_AMT, JUKYO) VALUES " +
                "(1, '20261201', 1, '090000', '1', 150000, 650000, '급여'), (1, '20261201', 2, '100000', '2', 150000, 500000, '카드'), " +
                "(1, '20261210', 1, '090000', '1', 1000, 501000, '이자')",
                "INSERT INTO GACCT_TR_FCD (ACCT_SEQ, TR_DATE, TR_DATE_SEQ, TR_TIME, TR_IPJI_GBN, TR_AMT, TR_AF_AMT) VALUES (2, '20261205', 1, '120000', '1', 100, 100)");
        }

        /// <summary>
        /// Uses a fresh BlowfishX with GConfigure.BLOWFISH_KEY, the same key the online-info test
        /// gives the service, so the stored password decrypts back to its plain text.
        /// </summary>
        private static string Encrypted(string plain)
        {
            var bf = new BlowfishX();
            bf.SetKey(AlriLor.RENSANEX.Global.GConfigure.BLOWFISH_KEY);
            return bf.EncryptString(plain);
        }

        [Fact]
        public void ExecuteRefusesWhatItCannotRun()
        {
            DataSet ds;
            // -1 comes from a DatabaseService created on its own, -2 from null parameters, and -3
            // from an unknown service name, which LastErrorMessage then names. -4 comes from a
            // missing required key, and the message lists the service and that key.
            Assert.Equal(-1, new DatabaseService().Execute("은행원장조회", Params(), out ds));
            Assert.Equal(-2, _pg.Service.Execute("은행원장조회", null, out ds));
            Assert.Equal(-3, _pg.Service.Execute("없는서비스", Params(), out ds));
            Assert.Contains("없는서비스", _pg.Service.LastErrorMessage);
            Assert.Equal(-4, _pg.Service.Execute("타ERP연동테이블목록조회", Params(), out ds));
            Assert.Equal("[타ERP연동테이블목록조회]\n필수입력 항목이 없습니다.\n[contract_id]", _pg.Service.LastErrorMessage);
        }

        [Fact]
        public void BankAccountsAndTransactions()
        {
            Seed(_pg);
            // acct_nb matches part of the number: "222-3" lies inside "110-222-333", so account 1
            // is returned.
            Assert.Equal(new[] { "1" }, Column(Service(_pg, "은행원장조회", "acct_nb", "222-3"), "acct_seq"));
            // acct_column names the column that receives acct_date, as reading last_tran_upd_dt
            // back shows.
            Service(_pg, "은행원장갱신", "acct_seq", "1", "acct_column", "LAST_TRAN_UPD_DT", "acct_date", "20261213");
            Assert.Equal(new[] { "20261213" }, Column(Service(_pg, "은행원장조회", "acct_nb", "110"), "last_tran_upd_dt"));
            // Bank 301, of bank type 02, is not listed. The two banks come in sort-order order:
            // 088 (sort order 1) before 004 (sort order 2).
            Assert.Equal(new[] { "088", "004" }, Column(Service(_pg, "은행목록조회_이용자별"), "bank_id"));
            // Both accounts reach contract 1001 through their links to ON1 and ON2.
            DataTable accounts = Service(_pg, "은행계좌목록조회", "contract_id", "1001");
            Assert.Equal(new[] { "294-11-222", "110-222-333" }, Column(accounts, "acct_nb"));
            // Account 1 has two transactions on that day, and their day sequence numbers come back
            // as 1 and 2.
            Assert.Equal(new[] { "1", "2" }, Column(Service(_pg, "계좌당일일련번호조회", "ACCT_SEQ", "1", "TRAN_DATE", "20261201"), "tr_date_seq"));

            // The same parameter set drives both the count and the delete, so the delete removes
            // exactly the rows the count saw: 2 before it, 0 after.
            object[] byDate = { "table_nm", "GACCT_TR_DD", "check_column", "TR_DATE", "start_date", "2026-12-05", "seq", "1,", "check", "ACCT_SEQ" };
            Assert.Equal(new[] { "2" }, Column(Service(_pg, "계좌거래내역건수조회", byDate), "acccnt"));
            Service(_pg, "계좌거래내역삭제", byDate);
            Assert.Equal(new[] { "0" }, Column(Service(_pg, "계좌거래내역건수조회", byDate), "acccnt"));
            DataSet ds;
            // With only table_nm given, the delete is refused with -4, the missing-required-key
            // code.
            Assert.Equal(-4, _pg.Service.Execute("계좌거래내역삭제", Params("table_nm", "GACCT_TR_DD"), out ds));

            Exec(_pg, "DELETE FROM GERP_UPMU_GBN", "DELETE FROM GERP_UPMU_GBN_DTL",
                "INSERT INTO GERP_UPMU_GBN VALUES ('L1', '20261130101010'), ('L2', '20261210101010')",
                "INSERT INTO GERP_UPMU_GBN_DTL VALUES ('L1', 1, 'old'), ('L2', 1, 'new')");
            // Detail rows are removed by the timestamp of their header row. L1's header falls
            // before start_date and L2's after it, so only L2 is left.
            Service(_pg, "계좌거래내역업무삭제", "table_nm", "GERP_UPMU_GBN_DTL", "start_date", "2026-12-01");
            Assert.Equal(new[] { "L2" }, Column(Query(_pg, "SELECT LIST_NB FROM GERP_UPMU_GBN_DTL"), "list_nb"));
        }

        [Fact]
        public void AllAccountTransactionsInDateOrderThroughGDBService()
        {
            // written in SQL Server's dialect (ISNULL): the InsideBank database on PostgreSQL runs it as it is
            Seed(_pg);
            // The data is seeded through _pg, while the query goes through the static GDBService
            // inside Ui.RunMain. The assertions rely on both reaching the same database.
            Ui.RunMain(() =>
            {
                DataSet ds;
                Assert.True(GDBService.Execute("전계좌거래내역조회", Params("start_date", "20261201", "end_date", "20261205"), out ds) == 0, GDBService.LastErrorMessage);
                DataTable rows = ds.Tables[0];
                // The range holds two GACCT_TR_DD rows and one GACCT_TR_FCD row; the later won
                // transaction lies past end_date. Deposits (TR_IPJI_GBN 1) fill 입금 and withdrawals
                // (2) fill 지급, with 0 in the other column. The foreign row has no JUKYO and comes
                // back empty. Amounts go through decimal.Parse so the column's number format does
                // not matter.
                Assert.Equal(new[] { "GACCT_TR_DD", "GACCT_TR_DD", "GACCT_TR_FCD" }, Column(rows, "table_nm"));
                Assert.Equal(new[] { "급여", "카드", "" }, Column(rows, "jukyo"));
                Assert.Equal(new[] { "150000", "0", "100" }, Column(rows, "입금").Select(v => decimal.Parse(v).ToString("0")));
                Assert.Equal(new[] { "0", "150000", "0" }, Column(rows, "지급").Select(v => decimal.Parse(v).ToString("0")));

                // With only acct_seq, all three transactions of account 1 come back in date order,
                // and account 2's foreign row is left out.
                Assert.Equal(0, GDBService.Execute("전계좌거래내역조회", Params("acct_seq", "1"), out ds));
                Assert.Equal(new[] { "20261201", "20261201", "20261210" }, Column(ds.Tables[0], "tr_date"));
            });
        }

        [Fact]
        public void OnlineInfoWithDecryptedPasswordsAndCertificateUpdates()
        {
            Seed(_pg);
            // The service needs its own M_CRYPTO with the key Seed used to turn ON1's stored
            // cert_pwd back into plain text.
            _pg.Service.M_CRYPTO = new BlowfishX();
            _pg.Service.M_CRYPTO.SetKey(AlriLor.RENSANEX.Global.GConfigure.BLOWFISH_KEY);
            DataTable info = Service(_pg, "온라인정보조회", "contract_id", "1001");
            // ON3 belongs to contract 1002 and OFF to contract 1003, so contract 1001 yields ON1
            // and ON2. Each row also carries the joined bank name and banking-type name.
            Assert.Equal(new[] { "ON1", "ON2" }, Column(info, "online_info_id"));
            Assert.Equal("cert1234", info.Rows[0]["cert_pwd"]);
            Assert.Equal("국민은행", info.Rows[0]["bank_nm"]);
            Assert.Equal("기업뱅킹", info.Rows[0]["banking_type_nm"]);
            // searchgbn filters by bank type, and only ON3 has type 02.
            Assert.Equal(new[] { "ON3" }, Column(Service(_pg, "온라인정보조회", "searchgbn", "02"), "online_info_id"));

            Service(_pg, "온라인정보인증서정보갱신", "online_info_id", "ON2", "cert_nm", "cn=법인", "cert_reg_org", "yessign", "cert_reg_date", "20260101", "cert_exp_date", "20270101");
            Service(_pg, "온라인정보SortOrder갱신", "online_info_id", "ON2", "sort_order", "9");
            Assert.Equal(new[] { "cn=법인", "9" }, Query(_pg, "SELECT CERT_NM, SORT_ORDER FROM GONLINE_INFO WHERE ONLINE_INFO_ID = 'ON2'").Rows[0].ItemArray.Select(o => o.ToString()));
            // Empty strings are stored as NULL, as the CERT_NM check below shows.
            Service(_pg, "온라인정보인증서정보갱신", "online_info_id", "ON2", "cert_nm", "", "cert_reg_org", "", "cert_reg_date", "", "cert_exp_date", "");
            Assert.Equal(DBNull.Value, Query(_pg, "SELECT CERT_NM FROM GONLINE_INFO WHERE ONLINE_INFO_ID = 'ON2'").Rows[0][0]);

            // The certificate path lives in GONLINE_CERT, not GONLINE_INFO, and only ON1 has a row
            // there.
            Service(_pg, "온라인정보CertPath갱신", "online_info_id", "ON1", "cert_path", "/NPKI/new", "mac_addr", "MAC1");
            Assert.Equal(new[] { "/NPKI/new" }, Column(Query(_pg, "SELECT CERT_PATH FROM GONLINE_CERT"), "cert_path"));
            // Here online_info_id takes an array. With an empty cert_path, ON1's row becomes NULL,
            // even though ON2 has no GONLINE_CERT row.
            Service(_pg, "온라인정보CertPath일괄갱신", "online_info_id", new[] { "ON1", "ON2" }, "cert_path", "");
            Assert.Equal(DBNull.Value, Query(_pg, "SELECT CERT_PATH FROM GONLINE_CERT").Rows[0][0]);
            // Contract 1003 is listed although its only online row is unused. The order of the
            // result is normalised with OrderBy before comparing.
            Assert.Equal(new[] { "1001", "1002", "1003" }, Column(Service(_pg, "타ERP연동기업번호조회"), "contract_id").OrderBy(s => s));
        }

        [Fact]
        public void ClosedAccounts()
        {
            Seed(_pg);
            // Only the KRW account 110-222-333 is listed, and the USD account is not.
            Assert.Equal(new[] { "110-222-333" }, Column(Service(_pg, "해지계좌목록조회"), "acct_nb"));
            Assert.Equal(new[] { "1", "2" }, Column(Service(_pg, "해지계좌거래내역조회", "acct_seq", "1", "tr_date_from", "20261201", "tr_date_to", "20261201"), "tr_date_seq"));
            DataSet ds;
            // The insert and the ledger update each return 1. After the closing withdrawal the
            // balance reads as decimal 0, and account 1 holds its 3 seeded transactions plus the
            // new one, 4 in all.
            Assert.Equal(1, _pg.Service.Execute("해지계좌거래내역등록", Params("ACCT_SEQ", "1", "TR_DATE", "20261212", "TR_DATE_SEQ", "1", "TR_IPJI_GBN", "2",
                "TR_AMT", "500000", "TR_AF_AMT", "0", "BR_NM", "본점", "JUKYO", "해지", "NAEYONG", "계좌해지"), out ds));
            Assert.Equal(1, _pg.Service.Execute("해지계좌원장갱신", Params("ACCT_SEQ", "1"), out ds));
            DataTable ledger = Service(_pg, "해지계좌원장조회", "acct_seq", "1");
            Assert.Equal(0m, ledger.Rows[0]["balance"]);
            Assert.Equal(4, Query(_pg, "SELECT * FROM GACCT_TR_DD WHERE ACCT_SEQ = 1").Rows.Count);
        }

        [Fact]
        public void SwiftConversionInfo()
        {
            // Seed is not called here, because only GMANUAL_INPUT is used.
            Exec(_pg, "DELETE FROM GMANUAL_INPUT",
                "INSERT INTO GMANUAL_INPUT (CONTRACT_ID, UPMU_CD, SEQ, INPUT_NM, INPUT_VALUE) VALUES " +
                "('1001', 'SWIFT_MT940_거래내역_메세지순번', 1, '1', '10'), ('1001', 'SWIFT_MT940_거래내역_메세지순번', 2, '2', '20')");
            Assert.Equal(new[] { "2", "1" }, Column(Service(_pg, "SWIFT파일변환정보조회", "contract_id", "1001"), "seq"));
            // Adding acct_seq 1 narrows the two rows to the one with seq 1.
            Assert.Equal(new[] { "1" }, Column(Service(_pg, "SWIFT파일변환정보조회", "contract_id", "1001", "acct_seq", "1"), "seq"));
            DataSet ds;
            Assert.Equal(1, _pg.Service.Execute("SWIFT파일변환정보수정", Params("contract_id", "1001", "seq", "1", "input_value", "99"), out ds));
            Assert.Equal(new[] { "99", "20" }, Column(Service(_pg, "SWIFT파일변환정보조회", "contract_id", "1001"), "input_value"));
            Assert.Equal(1, _pg.Service.Execute("SWIFT파일변환정보삭제", Params("contract_id", "1001", "seq", "2"), out ds));
            Assert.Single(Service(_pg, "SWIFT파일변환정보조회", "contract_id", "1001").Rows);
        }

        [Fact]
        public void CardsAndKsnetCards()
        {
            Seed(_pg);
            // Card 2's link to ON3 is marked 'N', while card 1's is in use.
            Exec(_pg, "DELETE FROM GCARD", "DELETE FROM GCARD_ONLINE_INFO", "DELETE FROM GKSNET_CARD",
                "INSERT INTO GCARD (CARD_SEQ, CARD_NB, CARD_USER_NM, USE_YN) VALUES (1, '9410-1111', '홍길동', 'Y'), (2, '9410-2222', '김철수', 'Y')",
                "INSERT INTO GCARD_ONLINE_INFO VALUES (1, 'ON3', 'Y'), (2, 'ON3', 'N')",
                "INSERT INTO GKSNET_CARD (CARD_NO, CONTRACT_ID, USER_NAME) VALUES ('5555-0001', '1001', '이영희')");
            // card_nb matches part of the number: "2222" finds 9410-2222.
            Assert.Equal(new[] { "2" }, Column(Service(_pg, "카드원장조회", "card_nb", "2222"), "card_seq"));
            Service(_pg, "카드원장갱신", "card_seq", "2", "card_column", "LAST_APPR_UPD_DT", "card_date", "20261213");
            Assert.Equal(new[] { "20261213" }, Column(Service(_pg, "카드원장조회", "card_nb", "2222"), "last_appr_upd_dt"));
            Assert.Equal(new[] { "비씨카드" }, Column(Service(_pg, "카드사목록조회"), "bank_nm"));
            // Only card 1 is listed, the card whose link to ON3 is in use.
            Assert.Equal(new[] { "9410-1111" }, Column(Service(_pg, "카드목록조회"), "card_nb"));
            // card_no also matches part of the number.
            Assert.Equal(new[] { "이영희" }, Column(Service(_pg, "KSNET카드원장조회", "card_no", "0001"), "user_name"));
            Service(_pg, "KSNET카드원장갱신", "card_no", "5555-0001", "card_column", "LAST_BILL_UPD_DT", "card_date", "20261201");
            // Called with no parameters, the lookup returns the single GKSNET_CARD row.
            Assert.Equal(new[] { "20261201" }, Column(Service(_pg, "KSNET카드원장조회"), "last_bill_upd_dt"));
        }

        [Fact]
        public void ErpLinkServices()
        {
            // Reads ERP reference rows already present in the shipped schema; nothing is seeded
            // for them.
            Assert.Equal(new[] { "1001", "1002" }, Column(Service(_pg, "ERP_DSN조회"), "contract_id"));
            Assert.Equal(new[] { "01S00001", "02S00001" }, Column(Service(_pg, "타ERP연동테이블목록조회", "contract_id", "1001"), "service_id"));
            Assert.Equal(5, Service(_pg, "타ERP연동컬럼조회", "contract_id", "1001", "table_nm", "BP_ACCTALL_TR_DD01").Rows.Count);
            // column_name lists the given table's columns in declaration order, and a lower-case
            // table name is accepted.
            Assert.Equal(new[] { "table_nm", "col_nm", "col_pk_yn", "col_len" }, Column(Service(_pg, "타ERP연동테이블컬럼조회", "erp_table_nm", "gerp_table_dtl"), "column_name"));
            Assert.Equal(new[] { "1002" }, Column(Service(_pg, "타ERP연동테이블상세조회", "erp_table_nm", "GERP_MAP_TABLE", "erp_contract_id", "1002"), "contract_id"));
            Assert.Equal(new[] { "01S00001", "02S00001" }, Column(Service(_pg, "영림원ERP연동서비스목록조회"), "service_id"));
            Assert.Empty(Service(_pg, "더존ERP연동서비스목록조회").Rows);

            // Both services run the SQL passed to them. 쿼리실행 takes its sql as an array, here one
            // statement followed by an empty string.
            Service(_pg, "타ERP연동정보등록", "erp_sql", "INSERT INTO GERP_SERVICE VALUES ('09S00001', '시험', 9)");
            Service(_pg, "쿼리실행", "sql", new[] { "UPDATE GERP_SERVICE SET SORT_ORDER = 0 WHERE SERVICE_ID = '09S00001'", "" });
            Assert.Equal(new[] { "0" }, Column(Query(_pg, "SELECT SORT_ORDER FROM GERP_SERVICE WHERE SERVICE_ID = '09S00001'"), "sort_order"));
            // Removes the row added above, so GERP_SERVICE holds what the earlier assertions
            // found.
            Exec(_pg, "DELETE FROM GERP_SERVICE WHERE SERVICE_ID = '09S00001'");
        }

        [Fact]
        public void SchedulerApiAndTrackLogs()
        {
            Exec(_pg, "DELETE FROM GLOG", "DELETE FROM GAPI_SRLOG", "DELETE FROM GTRACK_LOG",
                "INSERT INTO GLOG (LOG_DATE, LOG_TIME, CONTRACT_ID, MESSAGE) VALUES ('20261201', '090000', '1001', 'a'), ('20261202', '090000', '1001', 'b'), ('20261202', '100000', '1002', 'c')",
                "INSERT INTO GAPI_SRLOG (CONTRACT_ID, LOG_DATE, LOG_TIME_MSEC, API_CODE) VALUES ('1001', '20261201', '1', 'AMA::user'), ('1001', '20261202', '2', 'AMA::acct')",
                "INSERT INTO GTRACK_LOG (LOG_DATE, LOG_TIME, CONTRACT_ID, MESSAGE) VALUES ('20261201', '090000', '1001', '설정'), ('20261203', '090000', '1001', '변경')");
            // The same range and contract drive both the listing and the count: contract 1001 has
            // logs a and b in it.
            object[] days = { "contract_id", "1001", "start_date", "20261201", "end_date", "20261202" };
            Assert.Equal(new[] { "a", "b" }, Column(Service(_pg, "스케줄러로그조회", days), "message"));
            Assert.Equal(new[] { "2" }, Column(Service(_pg, "스케줄러로그건수조회", days), "cnt"));
            // Deleting the first day removes a. The count with no filter then covers every
            // contract: b and c give 2.
            Service(_pg, "스케줄러로그삭제", "start_date", "20261201", "end_date", "20261201");
            Assert.Equal(new[] { "2" }, Column(Service(_pg, "스케줄러로그건수조회"), "cnt"));
            // Dropping and recreating the table empties it, so the count falls to 0.
            Service(_pg, "스케줄러로그테이블삭제생성");
            Assert.Equal(new[] { "0" }, Column(Service(_pg, "스케줄러로그건수조회"), "cnt"));

            DataSet ds;
            // The newest call comes first: the second day's AMA::acct before the first day's
            // AMA::user.
            Assert.Equal(new[] { "AMA::acct", "AMA::user" }, Column(Service(_pg, "아마란스로그조회", "contract_id", "1001"), "api_code"));
            Assert.Equal(1, _pg.Service.Execute("아마란스로그개수조회", Params("service_type", "user"), out ds));
            Assert.Equal(1, _pg.Service.Execute("아마란스로그삭제", Params("end_date", "20261201"), out ds));
            Assert.Equal(0, _pg.Service.Execute("아마란스로그전체삭제", Params(), out ds));
            Assert.Equal(0, _pg.Service.Execute("아마란스로그개수조회", Params(), out ds));

            Assert.Equal(new[] { "설정" }, Column(Service(_pg, "설정변경로그조회", "start_date", "20261201", "end_date", "20261202"), "message"));
            // The row is picked by contract, time and a one-day range, which matches only the
            // later entry.
            Assert.Equal(new[] { "변경" }, Column(Service(_pg, "상세정보조회", "contract_id", "1001", "log_time", "090000", "start_date", "20261203", "end_date", "20261203"), "message"));
        }

        [Fact]
        public void FirmBankingLogsAndMessageLayouts()
        {
            Exec(_pg, "DELETE FROM GFB_SRLOG", "DELETE FROM GFB_SERVICE_CDATA", "DELETE FROM GFB_SERVICE_PDATA",
                "INSERT INTO GFB_SRLOG (BANK_ID, MESSAGE, EXPIRE_DATE) VALUES ('004', 'old', '20261101'), ('004', 'new', '20261210')",
                "INSERT INTO GFB_SERVICE_CDATA VALUES ('004', 'B1', 1, '전문구분', 'C', 4, '공통')",
                "INSERT INTO GFB_SERVICE_PDATA VALUES ('004', 'B1', '0100', 'S', 2, '금액', 'N', 13, ''), ('004', 'B1', '0100', 'S', 1, '계좌', 'C', 14, '')");
            // Only the row whose EXPIRE_DATE lies inside the range is returned.
            Assert.Equal(new[] { "new" }, Column(Service(_pg, "펌뱅킹로그조회", "fromDate", "20261201", "toDate", "20261231"), "message"));
            DataSet ds;
            // The result set holds two named tables. The detail table lists fields by position, 계좌
            // (1) before 금액 (2), which is the reverse of insert order.
            Assert.Equal(0, _pg.Service.Execute("펌뱅킹_서비스전문정보조회", Params("bank_id", "004", "banking_type_id", "B1", "sr_type", "S", "service_cd", "0100"), out ds));
            Assert.Equal(new[] { "firmLogInfo", "firmLogInfo_dtl" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new[] { "계좌", "금액" }, Column(ds.Tables[1], "항목"));
            // Without sr_type and service_cd the lookup is refused with -4.
            Assert.Equal(-4, _pg.Service.Execute("펌뱅킹_서비스전문정보조회", Params("bank_id", "004", "banking_type_id", "B1"), out ds));
        }

        [Fact]
        public void PerCompanySettingsAndCustomServices()
        {
            Exec(_pg, "DELETE FROM GSYS_ENV_CO", "DELETE FROM GCUSTSVC_AUTH_INFO", "INSERT INTO GSYS_ENV_CO VALUES ('1001', '{}')");
            // The JSON in CONFIG_INFO replaces the '{}' inserted above and reads back unchanged.
            Service(_pg, "기업별환경설정저장", "CONTRACT_ID", "1001", "CONFIG_INFO", "{\"펌뱅킹_OTP_사용여부\":\"N\"}");
            Assert.Equal(new[] { "{\"펌뱅킹_OTP_사용여부\":\"N\"}" }, Column(Service(_pg, "기업별환경설정조회", "CONTRACT_ID", "1001"), "config_info"));

            Service(_pg, "맞춤서비스등록", "contract_id", "1001", "service_cd", "B00001");
            Service(_pg, "맞춤서비스등록", "contract_id", "1001", "service_cd", "E00008");
            Service(_pg, "맞춤서비스등록", "contract_id", "1002", "service_cd", "B00001");
            // Services are registered per contract, so contract 1002's B00001 does not appear for
            // 1001.
            Assert.Equal(new[] { "B00001", "E00008" }, Column(Service(_pg, "맞춤서비스조회", "CONTRACT_ID", "1001"), "service_cd").OrderBy(s => s));
            Service(_pg, "맞춤서비스삭제", "contract_id", "1001", "service_cd", "B00001");
            // This service runs the SQL in sql, here removing contract 1002's row. A query without
            // a contract then finds only E00008.
            Service(_pg, "맞춤서비스삭제일괄", "sql", "DELETE FROM GCUSTSVC_AUTH_INFO WHERE CONTRACT_ID = '1002'");
            Assert.Equal(new[] { "E00008" }, Column(Service(_pg, "맞춤서비스조회"), "service_cd"));
        }

        [Fact]
        public void SqliteServicesGetSqliteFunctionNamesAndLowerColumnNames()
        {
            var sqlite = Sqlite();
            Exec(sqlite, "DROP TABLE IF EXISTS T_FUNC", "CREATE TABLE T_FUNC (NAME TEXT)");
            // The SQL uses SUBSTRING, ISNULL and LEN on SQLite and still stores "abc" (the first
            // LEN('abc') = 3 characters of 'abcdef'). The upper-case column NAME comes back as
            // lower-case name.
            Service(sqlite, "타ERP연동정보등록", "erp_sql", "INSERT INTO T_FUNC SELECT SUBSTRING(ISNULL(NULL, 'abcdef'), 1, LEN('abc'))");
            DataTable dt = Service(sqlite, "타ERP연동테이블상세조회", "erp_table_nm", "T_FUNC");
            Assert.Equal("name", dt.Columns[0].ColumnName);
            Assert.Equal(new[] { "abc" }, Column(dt, "name"));
        }
    }
}
