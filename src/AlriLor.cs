/*
 * Holds static lookup data and shared contracts. There is a dictionary of per-company setting
 * names mapped to default strings, an array of custom service names with an array of codes, and
 * three arrays for the services, labels and table names of one ERP link. The rest declares profile
 * interfaces that split reading from writing and change events, a screen contract with its type
 * and result codes, and small enums and delegates. No logic runs here beyond static field
 * initialization, which happens before each class's first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace AlriLor
{
	namespace RENSANEX.Common.Code
	{
		internal class ConfigCode
		{
			public static class 기업별환경설정
			{
				/// <summary>
				/// Maps each setting name to its default value, mostly "Y" or "N" flags, with some
				/// empty strings and a few other values such as "0", "1" or "펌뱅킹". The collection
				/// initializer calls Add for each pair, so a duplicate key would throw while the
				/// class initializes and make the whole class unusable. The field is public, static
				/// and not readonly, and the dictionary is mutable, so any change made at run time
				/// is seen by every later reader in the process.
				/// </summary>
				public static Dictionary<string, string> 기업별환경설정명 = new Dictionary<string, string>
				{
					{ "[선택]", "" },
					{ "수취인성명조회파일변환_수정가능여부", "N" }, { "ERP수신__대량이체", "N" }, { "ERP수신데이터수정내역조회_대량이체", "N" }, { "대량이체일반_승인자개별금액표시여부", "Y" }, { "대량이체급여_승인자개별금액표시여부", "Y" }, { "대량이체급여_승인자별계좌번호표시여부", "Y" }, { "ERP수신데이터수정내역조회_본지사계좌이체", "N" }, { "ERP수신팝업표시여부_대량이체", "Y" }, { "ERP수신팝업표시여부_본지사계좌이체", "Y" }, { "ERP수신팝업선택표시여부_펌뱅킹_건별이체", "Y" }, { "ERP수신팝업선택표시여부_대량이체", "Y" }, { "ERP수신팝업선택표시여부_전자결제_구매_전자방식외담대구매내역", "Y" }, { "ERP수신팝업필터링컬럼_펌뱅킹_건별이체", "" }, { "ERP수신팝업필터링컬럼_대량이체", "" }, { "ERP수신팝업필터링컬럼_전자결제_구매_전자방식외담대구매내역", "" }, { "ERP수신지급계좌수정가능여부_대량이체", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_입금계좌", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_입금액", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_입금인성명", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_출금통장표시", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_입금통장표시", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_비고", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_CMS코드", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_조회결과적용", "N" }, { "ERP수신데이터수정가능여부_대량이체등록_행편집", "N" }, { "수취인조회결과비교_공백제외여부", "N" }, { "ERP임시저장오류_대량이체등록_ERP전송여부", "N" }, { "ERP수신_대량이체등록_아이디조건변경", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_입금계좌", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_입금액", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_입금인성명", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_출금통장표시", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_입금통장표시", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_비고", "N" }, { "ERP수신데이터수정가능여부_본지사계좌이체_CMS코드", "N" }, { "ERP업무목록예외구분_대량이체_오류상태전송값", "" }, { "ERP업무목록예외구분_대량이체_미등록상태전송값", "" }, { "ERP업무목록예외구분_전자결제_구매_전자방식외담대구매내역_오류상태전송값", "" }, { "ERP업무목록예외구분_전자결제_구매_전자방식외담대구매내역_미등록상태전송값", "" }, { "ERP업무목록예외구분_전자결제_구매_신한동반성장론구매내역_오류상태전송값", "" }, { "ERP업무목록예외구분_전자결제_구매_신한동반성장론구매내역_미등록상태전송값", "" }, { "ERP업무목록예외구분_대량이체_수신여부상태전송", "" }, { "ERP업무목록예외구분_대량이체_수신여부상태전송값", "" }, { "ERP업무목록예외구분_본지사계좌이체_오류상태전송값", "" }, { "ERP업무목록예외구분_본지사계좌이체_미등록상태전송값", "" }, { "이용자전환_인증서사용여부", "Y" }, { "ERP수신데이터구분_기본상태값_공과금_법원송달료", "" }, { "ERP수신데이터구분_상태초기화전송값_공과금_법원송달료", "" }, { "ERP수신데이터구분_기본상태값_공과금_법원보관금", "" }, { "ERP수신데이터구분_상태초기화전송값_공과금_법원보관금", "" }, { "ERP수신데이터구분_기본상태값_공과금_소송등인지대", "" }, { "ERP수신데이터구분_상태초기화전송값_공과금_소송등인지대", "" }, { "ERP송신_공채내역조회_인덱스테이블_사용여부", "N" }, { "법인카드_변경거래가능여부_이용한도", "N" }, { "법인카드_변경거래가능여부_결제계좌", "N" }, { "보고서_거래현황_전계좌조회가능여부", "N" }, { "보고서_거래현황_거래구분제한", "" }, { "펌뱅킹_성명조회_서비스구분", "펌뱅킹" }, { "펌뱅킹_예약집금이체_공휴일집금실행여부", "Y" }, { "펌뱅킹_집금처리결과_조회권한", "" }, { "펌뱅킹_건별이체_출금통장표시내용_입력제한체크", "Y" }, { "펌뱅킹_건별이체_ERP키값_적용", "N" }, { "펌뱅킹_OTP_사용여부", "Y" }, { "전자세금계산서_이세로_XML조회여부", "N" }, { "수취인조회_출금계좌인덱스", "0" }, { "거래내역_체크카드정보포함여부", "N" }, { "타행가상계좌_농협_모계좌구분", "1" }, { "계좌거래내역_SWIFT파일변환_통화포함여부", "N" }, { "계좌거래내역_SWIFT파일변환_내용분리", "N" }, { "계좌거래내역_SWIFT파일변환_입금인코드포함", "N" }, { "계좌거래내역_ERP전송시_처리상태추가전송", "" }, { "talvarix_전용서비스", "N" }, { "이동식디스크에서_하드디스크로_인증서카피여부", "Y" }, { "타행이체_다단계이용자_설정", "" }, { "결재함_진행현황목록조회_모든사용자", "N" }, { "대량이체처리결과조회_모든사용자", "N" }, { "법인카드_승인내역_모니터링", "N" }, { "자금배분_타행전액배분_설정", "N" }, { "법인카드_승인내역_엑셀구분", "N" }, { "예금거래내역조회_세금내역_포함구분", "N" }, { "펌뱅킹_건별이체_일괄처리여부", "N" }, { "해지예상조회_제외상품코드", "N" }, { "계좌통합조회_그룹별단위보기_여부구분", "N" }, { "대량이체처리결과_아이디별목록검색", "N" }, { "대량이체처리결과_오류메시지_ERP전송여부", "N" }, { "전계좌거래내역_지급이자_ERP전송여부", "N" }, { "거래내역조회_인증서경로_사용여부", "N" }, { "대량이체_지급계좌번호_자동셋팅여부", "N" }, { "타행판매내역_하나_본지사모두조회", "N" }, { "유가증권입출고내역조회_화면사용여부", "N" }, { "타행가상계좌거래내역_중복데이터처리", "N" }, { "환율조회_서울외국환중개_가상IE_사용구분", "Y" }, { "해외송금신청_과거송금내역조회_수취인정보수정가능여부", "Y" }
				};
			}
			public static class 맞춤서비스
			{
				/// <summary>
				/// Holds 48 entries, each a bracketed category prefix followed by a service name.
				/// </summary>
				public static string[] 맞춤서비스명 = new string[] {
					"[은행] 타행가상계좌거래내역", "[은행] 대량이체건수제한해제", "[은행] 대량해외송금신청건수제한해제", "[은행] 일자별잔액조회", "[은행] 보고서자금현황기간검증", "[은행] 보고서자금현황-항목별", "[은행] 다계좌대량이체", "[은행] 타행B2B판매내역", "[은행] 타행보관어음", "[은행] 보고서자금현황-계열사별", "[은행] 보고서자금현황-그룹별", "[은행] 보고서자금현황-은행별", "[은행] 보고서자금현황-수기관리", "[은행] 자금집금-본지사당타행", "[은행] 보고서거래현황-그룹별", "[은행] ERP연동_본지사계좌이체", "[은행] 가상계좌모계좌변경신청관리", "[은행] ERP연동-신탁거래내역(지급이자포함)", "[은행] ERP연동-대량이체-맞춤2", "[카드] BCAS파일수신",
					"[카드] 카드변경관리", "[증권] 법인일반", "[증권] 법인일반-이체", "[증권] 법인일반-집금", "[펌뱅킹] 은행일반", "[기타] 일일지표", "[기타] 이용자전환", "[기타] 기업부가정보-일반거래처휴폐업정보", "[기타] 전자세금계산서-목록조회", "[기타] 기업부가정보-일반거래처휴폐업정보(실시간)", "[기타] 현금영수증", "[기타] 가맹점매출현황관리(여신금융협회)", "[기타] ERP연동-파일방식", "[기업별] 보고서자금현황-수기항목포함", "[RCMS] 사업비지급이체등록", "[은행] SWIFT연동", "[은행] ERP연동-무역외계산서", "[기타] ERP수신아이디별조건추가", "[은행] 타행이체-다단계", "[은행] 원천징수내역조회",
					"[은행] 공채매출/상환내역조회", "[은행] ERP연동-대량이체-맞춤3", "[은행] ERP연동-제로페이승인내역", "[은행] 보고서거래현황-계좌별", "[은행] brivara맞춤메뉴", "[은행] 다계좌대량이체-맞춤4(drateria)", "[은행] 간편집금-ERP수신기능", "[은행] 집금처리결과조회-당일수금인출내역서"
				};

				/// <summary>
				/// Also holds 48 entries, the same count as the names array, so an index valid in
				/// one array is valid in the other. Codes pair a letter prefix with a number, for
				/// example "B00001", "C00001" and "X01001".
				/// </summary>
				public static string[] 맞춤서비스코드 = new string[] {
					"B00001", "B00002", "B00003", "B00004", "B00005", "B00006", "B00007", "B00008", "B00009", "B00010", "B00011", "B00012", "B00013", "B00014", "B00015", "B00016", "B00017", "B00018", "B01001", "C00001",
					"C00002", "S00001", "S00002", "S00003", "F00001", "E00001", "E00002", "E00003", "E00004", "E00005", "E00006", "E00007", "E00008", "X01001", "R00001", "B00019", "B00020", "E00009", "B00021", "B00022", "B00023", "B00024",
					"B00025", "B00026", "B00028", "B00029", "B00030", "B00031"
				};
			}
		}
	}
	namespace RENSANEX.Common.Code
	{
		internal class ERPServiceCode
		{
			public static class ERP연동서비스목록
			{
				/// <summary>
				/// This array, the names array and the table array below each hold 12 entries, so
				/// one index reads an id, a label and a table name together. For example, index 10
				/// gives "02S00001", "[카드] 승인내역" and "BP_CARD_APPR01".
				/// </summary>
				public static string[] SERVICEID_영림원 = new string[] {
					"01S00001", "01S00002", "01S00003", "01R00015", "01R00016", "01S00015", "01S00016", "01S00021", "01S00022", "01S00031",
					"02S00001", "02S00003"
				};

				public static string[] SERVICENM_영림원 = new string[] {
					"[은행] 전계좌거래내역 - 자유입출예금", "[은행] 계좌거래내역 - 자유입출예금", "[은행] 계좌거래내역 - 외화예금", "[은행] (예외)대량이체등록 - 일반", "[은행] (예외)대량이체등록 - 급여", "[은행] (예외)대량이체처리결과조회 - 일반", "[은행] (예외)대량이체처리결과조회 - 급여", "[은행] 가상계좌거래내역 - 승인통지방식", "[은행] 가상계좌거래내역 - 입금방식", "[은행] 집금처리결과조회",
					"[카드] 승인내역", "[카드] 청구내역"
				};

				public static string[] TABLENM_영림원 = new string[] {
					"BP_ACCTALL_TR_DD01", "BP_ACCT_TR_DD01", "BP_ACCT_TR_FCD01", "IB_BULK_TRAN_EX03", "IB_BULK_TRAN_PAY_EX03", "IB_BULK_TRAN_RESULT_EX03", "IB_BULK_TRAN_RESULT_PAY_EX03", "BP_ACCT_V_TR02", "IB_ACCT_TR_CMS02", "IB_SWEEP_EXEC_DTL01",
					"BP_CARD_APPR01", "BP_CARD_BILL_DTL01"
				};
			}
		}
	}
}
namespace AlriLor
{
	namespace RENSANEX.Common.Profile
	{
		/// <summary>
		/// Adds writes, deletes, read-only switching, change events and cloning on top of the
		/// read-only profile. Name is declared again here with a setter, which hides the
		/// getter-only Name of IReadOnlyProfile. A single public Name property on an implementing
		/// class satisfies both declarations.
		/// </summary>
		public interface IProfile : IReadOnlyProfile, ICloneable
		{
			string Name
			{
				get;
				set;
			}

			string DefaultName
			{
				get;
			}

			bool ReadOnly
			{
				get;
				set;
			}

			void SetValue(string section, string entry, object value);

			void RemoveEntry(string section, string entry);

			void RemoveSection(string section);

			void SetDataSet(DataSet ds);

			IReadOnlyProfile CloneReadOnly();

			event ProfileChangingHandler Changing;

			event ProfileChangedHandler Changed;
		}
	}
	namespace RENSANEX.Database
	{
		/// <summary>
		/// NONE is the zero value, so a field of this type left unset reads as NONE.
		/// </summary>
		public enum ColumnNameType
		{
			NONE,
			UPPER,
			LOWER
		}

		public enum DatabasePlatform
		{
			Any,
			x86,
			x64
		}

		/// <summary>
		/// Code inside this namespace that names StateChangeEventHandler gets this delegate, not
		/// the one in System.Data, because types in the enclosing namespace are found before names
		/// brought in by using directives.
		/// </summary>
		public delegate void StateChangeEventHandler(object sender, StateChangeEventArgs e);
	}
	namespace RENSANEX.Service
	{
		/// <summary>
		/// Values are bit flags stored in a short. CorporationAll is 6, which is Corporation (2)
		/// combined with CorporationTest (4). All is 0, so it sets no bits and a flag test against
		/// it always gives zero.
		/// </summary>
		public enum CertType : short
		{
			All = 0,
			Personal = 1,
			Corporation = 2,
			CorporationTest = 4,
			CorporationAll = 6
		}
	}
	namespace Screen.Base
	{
		internal interface IScreen
		{
			SCREEN_TYPE GetScreenType();

			string GetScreenCode();

			string GetScreenName();

			string GetScreenDescription();

			bool UseMutipleInstance();

			bool UseScreenEvent();
		}
	}
	namespace RENSANEX.Common.Profile
	{
		public enum ProfileChangeType
		{
			Name,
			ReadOnly,
			SetValue,
			RemoveEntry,
			RemoveSection,
			Other
		}

		public interface IReadOnlyProfile : ICloneable
		{
			string Name
			{
				get;
			}

			/// <summary>
			/// The two-argument form returns a plain object. The overloads below differ only in the
			/// type of the default value, so the argument picks the overload: 5 selects int, 5.0
			/// selects double, and a null literal selects the string form, since int, double and
			/// bool cannot hold null.
			/// </summary>
			object GetValue(string section, string entry);

			string GetValue(string section, string entry, string defaultValue);

			int GetValue(string section, string entry, int defaultValue);

			double GetValue(string section, string entry, double defaultValue);

			bool GetValue(string section, string entry, bool defaultValue);

			bool HasEntry(string section, string entry);

			bool HasSection(string section);

			string[] GetEntryNames(string section);

			string[] GetSectionNames();

			DataSet GetDataSet();
		}

		public delegate void ProfileChangedHandler(object sender, ProfileChangedArgs e);

		public delegate void ProfileChangingHandler(object sender, ProfileChangingArgs e);
	}
	namespace Screen.Base
	{
		/// <summary>
		/// SUCCESS is 0 and every failure code is negative, spaced by tens, so a caller can treat
		/// any value below zero as a failure.
		/// </summary>
		public enum SCREEN_RCODE
		{
			SUCCESS = 0,
			UNSUPPORTED_TYPE = -11,
			UNSUPPORTED_CODE = -21,
			AUTHORITY_VIOLATION = -31,
			EXCEPTION = -91
		}

		public enum SCREEN_TYPE
		{
			NONE,
			FORM,
			DIALOG,
			GLOBAL
		}

		/// <summary>
		/// Send and Recv have the same signature but are different delegate types. The same method
		/// can be bound to either, but an instance of one cannot be assigned to a variable of the
		/// other.
		/// </summary>
		public delegate void ScreenEventHandler_Recv(object sender, ScreenEventArgs e);

		public delegate void ScreenEventHandler_Send(object sender, ScreenEventArgs e);
	}
}
